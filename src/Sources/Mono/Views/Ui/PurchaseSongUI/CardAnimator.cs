/*
 * Plays a card's reveal effects: ShowEffect activates both effect objects and vibrates,
 * StopAnimation freezes the Animator by setting its speed to zero, and RemoveEffect destroys only
 * baoEffect.
 */
using Sources.Mono.Utils;
using Sources.Mono.Views.Ui.MainUI;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace Sources.Mono.Views.Ui.PurchaseSongUI{
	public class CardAnimator : MonoBehaviour {
		public Animator cardAnimator;
		public GameObject baoEffect;
		public GameObject liziEffect;
		public virtual void ShowEffect(){
			baoEffect.SetActive (true);
			liziEffect.SetActive (true);
			DeviceUtils.doVibrate (2);
		}
		public virtual void StopAnimation(){
			cardAnimator.speed = 0f;
		}
		public virtual void RemoveEffect(){
			Destroy(baoEffect);
		}
	}
}
