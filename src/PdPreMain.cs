/*
 * Procedure that only inherits MyProcedure's event-driven switching and adds no behavior of its
 * own.
 */
using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;
using QFramework.Example;

public class PdPreMain : MyProcedure
{
}
