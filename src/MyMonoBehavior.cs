/*
 * Receives Awake, LateUpdate, OnDisable and OnDestroy privately and forwards each to a virtual My*
 * method, so a subclass that declares its own Unity method of the same name bypasses the
 * forwarding.
 */
using UnityEngine;

/// <summary>
/// Unity 消息转给可复写的 My* 方法, 子类复写 My* 并调用 base
/// </summary>
public class MyMonoBehavior : MonoBehaviour
{
    private void Awake()
    {
        MyAwake();
    }

    private void LateUpdate()
    {
        MyLateUpdate();
    }

    private void OnDisable()
    {
        MyOnDisable();
    }

    private void OnDestroy()
    {
        MyOnDestroy();
    }

    protected virtual void MyAwake()
    {
    }

    protected virtual void MyLateUpdate()
    {
    }

    protected virtual void MyOnDisable()
    {
    }

    protected virtual void MyOnDestroy()
    {
    }
}
