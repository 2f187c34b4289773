/*
 * A subclass of InfoBase whose only added member, Request, has an empty body.
 */
using UnityEngine;

public class ModelBase : InfoBase
{
    public void Request()
    {
    }
}
