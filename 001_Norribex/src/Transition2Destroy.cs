/*
 * Moves this object along Direction at Speed for TotalTime seconds. Then it acts once on Target,
 * either destroying it or turning off looping on its particle systems, and disables itself.
 */
using UnityEngine;

namespace Norribex
{
	public class Transition2Destroy : MonoBehaviour
	{
		// 移動方向
		public Vector3 Direction = Vector3.zero;
		// 移動速度
		public float Speed = 1.0f;
		// トータル時間
		public float TotalTime = 5.0f;
		// 対象を消すタイミング
		public EDestroyType DestroyType = EDestroyType.Destroy;
		
		// 対象
		public GameObject Target;

		private float _cur_time;
		
		protected void Awake()
		{
			// Target defaults to this object, so by default the component destroys its own
			// GameObject.
			if(Target == null)
				Target = transform.gameObject;
		}
		
		protected void Update()
		{
			if (_cur_time >= TotalTime)
			{
				switch (DestroyType)
				{
					case EDestroyType.Destroy:
						GameObject.Destroy(Target);
						break;
					case EDestroyType.DeActiveParticleLoop:
					{
						var particleList = Target.GetComponentsInChildren<ParticleSystem>();
						foreach(var p in particleList)
						{
							var main = p.main;
							main.loop = false;
						}
					}
						break;
				}

				enabled = false;
			}
			else
			{
				_cur_time += Time.deltaTime;
				// Translate works in local space by default, so the movement follows the object's
				// rotation.
				transform.Translate(Direction * Speed * Time.deltaTime);
			}
		}
		
		// 対象を消すタイミング
		public enum EDestroyType
		{
			Destroy,				// 消す
			DeActiveParticleLoop,	// パーティクルのループ消す
		}
	}
}
