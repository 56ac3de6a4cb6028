/*
 * Holds a collected item's two sprite renderers and parent object, and recycles itself into the
 * level's collect-item pool after a delay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts
{
	public class CollectItemUi : MonoBehaviour
	{
		public SpriteRenderer SpriteHolderGameCamera;
		public SpriteRenderer SpriteHolderUICamera;
		public GameObject ParentGO;

		public IEnumerator ReturnToPool(float s, LevelManager levelManager)
		{
			// The wait follows Time.timeScale, so pausing the game with a zero time scale
			// postpones the recycle.
			yield return new WaitForSeconds(s);
			levelManager.poolMgr.myCurrentCollectItemPool.Recycle(this, false);
		}
	}
}
