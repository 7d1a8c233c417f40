/*
 * Lets the particle effects on a GameObject finish before cleanup. Start adds this component only
 * when some child system has live particles, and it turns off looping on every child system. When
 * the object is to be kept, Start also records each system's loop flag. Update then waits until no
 * child has particles, and then either destroys the whole object or restores the recorded flags
 * and removes only this component.
 */
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using UnityEngine;

namespace Norribex
{
	[AddComponentMenu("")]
	public class ParticleDisappear : MonoBehaviour
	{
		private struct ParticleSystemState
		{
			public ParticleSystem System;
			public bool IsLoop;
		}

		private ParticleSystemState[] _particle_systems;

		public bool CanDestroy{ get; private set; }

		/// <summary>
		/// Returns true if a remover already exists or one was just added. Returns false when there
		/// are no child systems or none of them has a particle.
		/// </summary>
		public static bool Start([NotNull] GameObject entity, bool can_destroy)
		{
			ParticleDisappear remover = entity.GetComponent<ParticleDisappear>();
			// 既に処理中だったら抜ける
			if(remover != null) return true;

			var ps_list = entity.GetComponentsInChildren<ParticleSystem>();
			// パーティクルシステムが一つもなかったら
			if(ps_list == null || ps_list.Length == 0) return false;

			// パーティクルがひとつもなかったら
			var is_exists_particle = false;
			for(int i = 0; i < ps_list.Length; i++)
			{
				if(ps_list[i].particleCount > 0)
				    is_exists_particle = true;
			}
			if(is_exists_particle == false) return false;

			// 新規作成
			remover = entity.AddComponent<ParticleDisappear>();
			remover.CanDestroy = can_destroy;

			if(can_destroy)
			{
				for(int i = 0; i < ps_list.Length; i++)
				{
					var main = ps_list[i].main;
					main.loop = false;
				}
			}
			else
			{
				remover._particle_systems = new ParticleSystemState[ps_list.Length];
				for(int i = 0; i < ps_list.Length; i++)
				{
					remover._particle_systems[i].System = ps_list[i];
					var main = ps_list[i].main;
					remover._particle_systems[i].IsLoop = main.loop;
					main.loop = false;
				}
			}

			return true;
		}
        
		internal void Update()
		{
			// パーティクルの存在チェック
			var ps_list = GetComponentsInChildren<ParticleSystem>();
			if(ps_list != null)
			{
				for(int i = 0; i < ps_list.Length; i++)
				{
					if(ps_list[i].particleCount > 0) return;
				}
			}

			var self = gameObject;
			if(CanDestroy)
			{
				Object.Destroy(self);
			}
			else
			{
				for(int i = 0; i < _particle_systems.Length; i++)
				{
					// Systems destroyed since Start are skipped.
					if(_particle_systems[i].System != null)
					{
						var main = _particle_systems[i].System.main;
						main.loop = _particle_systems[i].IsLoop;
					}
				}

				Object.Destroy(this);
			}
		}

		public void Pause()
		{
			// Disabling stops Update, so the wait and the cleanup stay paused until Play is
			// called.
			enabled = false;
		}

		public void Play()
		{
			enabled = true;
		}
	}
}
