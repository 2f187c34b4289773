/*
 * A walker with AiBase behaviour unchanged, so its paths end without a callback.
 */
using UnityEngine;
using DragonBones;
using UnityEngine.UI;
using DG.Tweening;
using QF.Extensions;
using QFramework;

public class AiNormal : AiBase
{

}
