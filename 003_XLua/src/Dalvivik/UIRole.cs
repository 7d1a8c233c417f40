/*
 * Drives a role model in a UI view. It switches its own object on and off with its enable state
 * and destroys its effect objects with itself. OnEnterBattle plays login02, shows the attack
 * effect for profession 1, and one second later hides the background in favor of the background
 * effect.
 */
using Cs2Lua;
using UnityEngine;
using System.Collections;

namespace Dalvivik
{
	[IgnoreAttribute]
	public class UIRole : MonoBehaviour
	{
		private Animator _role_ani;

		private Animator _role_camera_ani;
		private Transform _knife_point;

		private GameObject _attack_eff_obj;
		private GameObject _bg_eff_obj;

		internal void Awake()
		{
			_knife_point = transform.Find("Bip001/Bip001 Prop1");
		}

		public void OnEnable()
		{
			// The Animator comes from this same object, so the SetActive calls here and in
			// OnDisable act on this object. OnDisable depends on OnEnable having set it.
			_role_ani = this.gameObject.GetComponent<Animator>();
			Framework.UnityUtility.SetActive (_role_ani.gameObject, true);
		}

		public void OnDisable()
		{
			Framework.UnityUtility.SetActive (_role_ani.transform.gameObject, false);
			if (_attack_eff_obj != null) {
				Framework.UnityUtility.SetActive (_attack_eff_obj, false);
			}
		}

		public void OnDestroy()
		{
			Destroy (this._attack_eff_obj);
			Destroy (this._bg_eff_obj);
		}

		public void OnEnterBattle(int profession_id)
		{
			_PlayerEnterBattle (profession_id);
		}


		private void _PlayerEnterBattle(int profession_id)
		{
			if (_role_ani != null) 
			{
				_role_ani.Play ("login02");
			}
			if (profession_id == 1 && _attack_eff_obj != null)
			{
				_attack_eff_obj.SetActive (true);
			}
			StartCoroutine (_StartBgEff());
		}

		private IEnumerator _StartBgEff()
		{
			yield return new WaitForSeconds (1);
			if (_bg_eff_obj != null) {

				// Needs at least three ancestors. Bg is looked up under the great-grandparent and
				// hidden before the effect's Canvas child moves to the Water layer and the effect
				// is shown.
				Transform bg = transform.parent.parent.parent.Find ("Bg");
				if (bg != null) {
					bg.gameObject.SetActive (false);
				}

				Transform eff_can = _bg_eff_obj.transform.Find ("Canvas");
				if (eff_can != null) {
					eff_can.gameObject.layer = LayerMask.NameToLayer ("Water");
				}

				_bg_eff_obj.SetActive (true);
			}
		}
	}
}
