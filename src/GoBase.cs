/*
 * An empty MyMonoBehavior subclass; all its behaviour is inherited.
 */
using DG.Tweening;
using UnityEngine;
using CL;

using QFramework.Example;
using QFramework;
using GameFramework.Fsm;
using UnityGameFramework.Runtime;

public class GoBase : MyMonoBehavior
{
}
