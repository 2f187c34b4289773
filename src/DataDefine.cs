/*
 * Defines an empty class whose parameterless constructor sets no state.
 */
using UnityEngine;

public class DataDefine
{
    public DataDefine() { }
}
