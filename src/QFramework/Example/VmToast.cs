/*
 * View model holding only the toast's tip text as a VmString.
 */
using UnityEngine;

namespace QFramework.Example
{
	public class VmToast : VmBase
	{
		public VmString TxtTips = new VmString();
	}
}
