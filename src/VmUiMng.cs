/*
 * An empty class that only inherits the QFramework singleton base.
 */
using UnityEngine;


public class VmUiMng : QFramework.Singleton<VmUiMng>
{

}
