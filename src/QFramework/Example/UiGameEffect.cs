/*
 * Effect layer panel that owns eleven inspector-assigned pools and hands out ready-to-use items
 * from them. Each GetOne method takes an object from its pool's GetPrefab, activates it, resets
 * its local scale to one and returns the item component that the caller then drives. OnInit only
 * stores the panel data. ClearUIComponents drops every pool reference, so the GetOne methods work
 * only between initialization and clearing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq.Expressions;
using UnityEngine.Serialization;

namespace QFramework.Example
{
	public class UiGameEffect : UIPanel
	{
		public const string Name = "UiGameEffect";


		/// <summary>
		/// Each pool is read by exactly one GetOne method below.
		/// </summary>
		[SerializeField]
		public CL.Pool PoolLvUp;
		[SerializeField]
		public CL.Pool PoolTanFan;
		[SerializeField]
		public CL.Pool PoolCD;
		[SerializeField]
		public CL.Pool PoolPrice;
		[SerializeField]
		public CL.Pool PoolFlyTxt;        
		[SerializeField]
		public CL.Pool PoolWaiMai;
		[SerializeField]
		public CL.Pool PoolKuaiDi;
		[SerializeField]
		public CL.Pool PoolXueZhe;
		[SerializeField]
		public CL.Pool PoolTanXian;
		[SerializeField]
		public CL.Pool PoolTuHao;
		[SerializeField]
		public CL.Pool PoolTalkOnAi;

		private UiGameEffectData mPrivateData;
		
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		
		protected override void OnInit (IUIData uiData=null)
		{
			mData = uiData as UiGameEffectData ?? new UiGameEffectData ();
		}
		
		protected override void OnOpen (IUIData uiData=null)
		{
			
		}
		
		protected override void OnShow ()
		{
			
		}
		
		protected override void OnHide ()
		{
		}
		
		protected override void OnClose ()
		{
		}

		void FixedUpdate()
		{
		}

		public UiItemManCD GetOneCD()
		{
			var cd = PoolCD.GetPrefab();
			cd.gameObject.SetActive(true);
			// Scale is forced to one so that an item whose scale changed during an earlier use
			// starts again at its normal size.
			cd.localScale = Vector3.one;
            // Unity's GetComponent returns null when the pooled object lacks this component, so
            // the caller gets null rather than an exception.
            return cd.GetComponent<UiItemManCD>();
		}

		public UiItemPrice GetOnePrice()
		{
			var price = PoolPrice.GetPrefab();
			price.gameObject.SetActive(true);
			price.localScale = Vector3.one;
			return price.GetComponent<UiItemPrice>();
		}

		public UiItemFlyTxt GetOneFlyTxt()
		{
			var FlyTxt = PoolFlyTxt.GetPrefab();
			FlyTxt.gameObject.SetActive(true);
			FlyTxt.localScale = Vector3.one;
			return FlyTxt.GetComponent<UiItemFlyTxt>();
		}

		public UiItemWaiMai GetOneWaiMai()
		{
			var waiMai = PoolWaiMai.GetPrefab();
			waiMai.gameObject.SetActive(true);
			waiMai.localScale = Vector3.one;
			return waiMai.GetComponent<UiItemWaiMai>();
		}

		public UiItemGameKuaiDi GetOneKuaiDi()
		{
			var kuaiDi = PoolKuaiDi.GetPrefab();
			kuaiDi.gameObject.SetActive(true);
			kuaiDi.localScale = Vector3.one;
			return kuaiDi.GetComponent<UiItemGameKuaiDi>();
		}
		
		public UiItemGameXueZhe GetOneXueZhe()
		{
			var xueZhe = PoolXueZhe.GetPrefab();
			xueZhe.gameObject.SetActive(true);
			xueZhe.localScale = Vector3.one;
			return xueZhe.GetComponent<UiItemGameXueZhe>();
		}
		
		public UiItemGameTuHao GetOneTuHao()
		{
			var tuHao = PoolTuHao.GetPrefab();
			tuHao.gameObject.SetActive(true);
			tuHao.localScale = Vector3.one;
			return tuHao.GetComponent<UiItemGameTuHao>();
		}
		
		public UiItemGameTanXian GetOneTanSuo()
		{
			// Despite the method name, this draws from PoolTanXian and returns UiItemGameTanXian.
			var tanSuo = PoolTanXian.GetPrefab();
			tanSuo.gameObject.SetActive(true);
			tanSuo.localScale = Vector3.one;
			return tanSuo.GetComponent<UiItemGameTanXian>();
		}
		
		public UiItemGameLvUp GetOneLvUp()
		{
			var lvUp = PoolLvUp.GetPrefab();
			lvUp.gameObject.SetActive(true);
			lvUp.localScale = Vector3.one;
			return lvUp.GetComponent<UiItemGameLvUp>();
		}
		
		public UiItemGameTanFan GetOneTanFan()
		{
			var tanFan = PoolTanFan.GetPrefab();
			tanFan.gameObject.SetActive(true);
			tanFan.localScale = Vector3.one;
			return tanFan.GetComponent<UiItemGameTanFan>();
		}
		
		public UiItemGameTalkOnAi GetOneTalkOnAi()
		{
			var talkOnAi = PoolTalkOnAi.GetPrefab();
			talkOnAi.gameObject.SetActive(true);
			talkOnAi.localScale = Vector3.one;
			return talkOnAi.GetComponent<UiItemGameTalkOnAi>();
		}

		protected override void ClearUIComponents ()
		{
			// After these assignments, any GetOne call dereferences a null pool and throws
			// NullReferenceException.
			PoolLvUp = null;
			PoolTanFan = null;
			PoolCD = null;
			PoolPrice = null;
			PoolFlyTxt = null;
			PoolWaiMai = null;
			PoolKuaiDi = null;
			PoolXueZhe = null;
			PoolTanXian = null;
			PoolTuHao = null;
			PoolTalkOnAi = null;
			// Going through the setter also clears the base mUIData, and a later Data read creates
			// a fresh empty object.
			mData = null;
		}
		
		public UiGameEffectData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiGameEffectData mData
		{
			get
			{
				// Lazily creates an empty data object, so Data is never null.
				return mPrivateData ?? (mPrivateData = new UiGameEffectData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
