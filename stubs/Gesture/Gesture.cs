// Stand-in for the touch-gesture library: its static events, and the calls host/ uses to raise
// them when it plays a touch.
using UnityEngine;

public class DragInfo
{
	public Vector2 pos;
	public Vector2 delta;
	public bool isFlick;
	public DragInfo (Vector2 pos, Vector2 delta, bool isFlick) { this.pos = pos; this.delta = delta; this.isFlick = isFlick; }
}

public class PinchInfo
{
	public float magnitude;
	public PinchInfo (float magnitude) { this.magnitude = magnitude; }
}

public class ChargedInfo
{
	public Vector2 pos;
	public float percent;
	public ChargedInfo (Vector2 pos, float percent) { this.pos = pos; this.percent = percent; }
}

public class Gesture
{
	public delegate void DraggingStartHandler (DragInfo dragInfo);
	public delegate void DraggingHandler (DragInfo dragInfo);
	public delegate void DraggingEndHandler (DragInfo dragInfo);
	public delegate void PinchHandler (PinchInfo pinchInfo);
	public delegate void ShortTapHandler (Vector2 pos);
	public delegate void ChargeStartHandler (ChargedInfo cInfo);
	public delegate void ChargingHandler (ChargedInfo cInfo);

	public static event DraggingStartHandler onDraggingStartE;
	public static event DraggingHandler onDraggingE;
	public static event DraggingEndHandler onDraggingEndE;
	public static event PinchHandler onPinchE;
	public static event ShortTapHandler onShortTapE;
	public static event ChargeStartHandler onChargeStartE;
	public static event ChargingHandler onChargingE;

	public static void ShortTap (Vector2 pos) { if (onShortTapE != null) onShortTapE (pos); }
	public static void Pinch (float magnitude) { if (onPinchE != null) onPinchE (new PinchInfo (magnitude)); }
	public static void ChargeStart (Vector2 pos) { if (onChargeStartE != null) onChargeStartE (new ChargedInfo (pos, 0)); }
	public static void Charging (Vector2 pos, float percent) { if (onChargingE != null) onChargingE (new ChargedInfo (pos, percent)); }
	public static void DraggingStart (Vector2 pos) { if (onDraggingStartE != null) onDraggingStartE (new DragInfo (pos, new Vector2 (0, 0), false)); }
	public static void Dragging (Vector2 pos, Vector2 delta) { if (onDraggingE != null) onDraggingE (new DragInfo (pos, delta, false)); }
	public static void DraggingEnd (Vector2 pos, Vector2 delta, bool isFlick) { if (onDraggingEndE != null) onDraggingEndE (new DragInfo (pos, delta, isFlick)); }
}
