/*
 * Procedure whose entry only runs MyProcedure's setup, so it waits for an EventProcedure to move
 * on.
 */
using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;

public class PdRiskIdle : MyProcedure
{
	protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
	{
		base.OnEnter(procedureOwner);
	}
}
