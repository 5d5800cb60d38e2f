/*
 * Awake sets the render queue of this object's mesh materials, pairing each material with the
 * m_queues value at the same index.
 */
using UnityEngine;

[AddComponentMenu("Rendering/SetRenderQueue")]
public class SetRenderQueue : MonoBehaviour
{
    [SerializeField]
    protected int[] m_queues = new int[]{3000};

    protected void Awake()
    {
        Material[] materials = GetComponent<MeshRenderer>().materials;
        for(int i=0; i < materials.Length && i < m_queues.Length; ++i) {
            materials[i].renderQueue = m_queues[i];
        }
    }
}
