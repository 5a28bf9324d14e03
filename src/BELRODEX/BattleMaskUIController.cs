/*
 * Shows or hides a battle mask overlay and, while shown, turns off rolling on the "MyAction"
 * child. It keeps a one-shot cancel callback, which the mask's button runs before turning rolling
 * back on. The player variant also sets the render queue of every listed player panel: 2200 while
 * masked, 1000 otherwise.
 */
using UnityEngine;
using System.Collections.Generic;
using PeldeRia;

namespace BELRODEX
{
	public class BattleMaskUIController : MonoBehaviour
	{
		public static BattleMaskUIController instance;
		public Transform mask;
		public List<Transform> playerUi;
		CancelUse cancelUseDelegate;

		void Awake ()
		{
			instance = this;
			mask.gameObject.SetActive(false);
		}

		void Start ()
		{
			UIHelper.SetButtonEvent(transform, "Mask/Btn",CancelUse);
		}
		void CancelUse(GameObject go)
		{
			if(cancelUseDelegate!= null)
			{	cancelUseDelegate();
				// Cleared after running so later clicks do nothing until a new callback is set.
				cancelUseDelegate = null;
				BattleMyAction myAction = UIHelper.GetComponent<BattleMyAction>(transform,"MyAction");
				if(myAction!=null)
				{
					myAction.SetRoll(true);
				}
			}
		}
		public void SetMaskState(bool Is, CancelUse varDelegate = null)
		{
			// Replaces any earlier callback, even with null, so hiding the mask drops it.
			cancelUseDelegate = varDelegate;
			mask.gameObject.SetActive(Is);
			if(Is)
			{
				BattleMyAction myAction = UIHelper.GetComponent<BattleMyAction>(transform,"MyAction");
				if(myAction!=null)
				{
					myAction.SetRoll(false);
				}
			}
		}
		public void SetPlayerMaskState(bool Is, CancelUse varDelegate = null)
		{
			int renderQ = 1000;
			if(Is)
			{
				renderQ = 2200;
			}
			SetMaskState(Is,varDelegate);
			
			for(int i =0;i<playerUi.Count;i++)
			{
				SetPanelRenderQ(playerUi[i],renderQ);
			}
		}
		void SetPanelRenderQ(Transform varTra, int varNumber)
		{
			// Covers active panels on varTra itself as well as its descendants.
			UIPanel[] panels = varTra.GetComponentsInChildren<UIPanel>();
			foreach(UIPanel p in panels)
			{
				p.startingRenderQueue = varNumber;
			}
		}
		// Update is called once per frame
		void Update ()
		{
		}
	}
}
