using UnityEngine;

namespace Norribex
{
	/// <summary>
	/// 강도 맵 텍스처 구조체
	/// </summary>
	[System.Serializable]
	public struct StrengthTexture
	{
		////////////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 강도 맵 채널 종류
		/// </summary>
		public enum EChannel
		{
			/// <summary>
			/// R
			/// </summary>
			Red = 0,
			/// <summary>
			/// G
			/// </summary>
			Green,
			/// <summary>
			/// B
			/// </summary>
			Blue,
			/// <summary>
			/// A
			/// </summary>
			Alpha,
			/// <summary>
			/// 인덱스 텍스처
			/// </summary>
			Index,
			/// <summary>
			/// 수동(가중치 직접 지정)
			/// </summary>
			Manual
		}

		////////////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 텍스처
		/// </summary>
		[Texture]
		public Texture2D Texture;

		/// <summary>
		/// 채널
		/// </summary>
		public EChannel Channel;

		/// <summary>
		/// 채널 인덱스
		/// </summary>
		public float ChannelIndex;

		/// <summary>
		/// 수동 가중치
		/// </summary>
		[SerializeField]
		private Vector3 _manual_weight;

		////////////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 채널 가중치
		/// </summary>
		public Vector4 ChannelWeight
		{
			get
			{
				switch (this.Channel)
				{
					// Fixed channels return a one-hot mask.
					case EChannel.Red: return new Vector4(1.0f, 0.0f, 0.0f, 0.0f);
					case EChannel.Green: return new Vector4(0.0f, 1.0f, 0.0f, 0.0f);
					case EChannel.Blue: return new Vector4(0.0f, 0.0f, 1.0f, 0.0f);
					case EChannel.Alpha: return new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
				}

				if (this.Channel == EChannel.Index)
				{
					// Index mode wraps ChannelIndex into [0, 3) and crossfades R→G→B→R linearly.
					// Negative values wrap too, so -1 picks Blue just like 2. Example: 1.5 gives
					// (0, 0.5, 0.5, 0).
					float standard = this.ChannelIndex / 3.0f;
					standard -= Mathf.Floor(standard);
					standard *= 3.0f;
					// The alpha weight always stays 0 in Index mode.
					Vector4 weight = new Vector4();
					if (standard <= 1.0f)
					{
						weight.x = 1.0f - standard;
						weight.y = standard;
						weight.z = 0.0f;
					}
					else if (standard <= 2.0f)
					{
						standard -= 1.0f;
						weight.x = 0.0f;
						weight.y = 1.0f - standard;
						weight.z = standard;
					}
					else if (standard <= 3.0f)
					{
						standard -= 2.0f;
						weight.x = standard;
						weight.y = 0.0f;
						weight.z = 1.0f - standard;
					}
					return weight;
				}
				// Reached for Manual and any other value. The Vector3 widens with w = 0, so this
				// mode never weights alpha.
				return this._manual_weight;
			}
		}

		////////////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 객체 초기화
		/// </summary>
		public void Reset()
		{
			this.Texture = null;
			this.Channel = EChannel.Red;
			this.ChannelIndex = 0.0f;
			this._manual_weight = Vector3.zero;
		}
	}
}
