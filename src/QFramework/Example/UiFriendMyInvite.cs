/*
 * Adds scroll lists; VmFriendMyInvite.UpdateVm activates the tempScrolls entry matching the
 * selected tab.
 */
using System.Collections.Generic;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public partial class UiFriendMyInvite : UIPanel
	{
		public List<GameObject> ScrollPrefabs = new List<GameObject>();
		public List<GameObject> tempScrolls = new List<GameObject>();
	}
}
