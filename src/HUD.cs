/*
 * Serializable holder of text, bar and particle references for coins, cash and experience; holds
 * no logic.
 */
using System;
using Holoville.HOTween;
using UnityEngine;

[Serializable]
public class HUD
{
	public tk2dTextMesh CoinsText;

	public tk2dTextMesh CashText;

	public tk2dSlicedSprite XPBar;

	public tk2dTextMesh CurrentXPLevel;

	public tk2dTextMesh CurrentXP;

	public ParticleSystem XpAnim;
}
