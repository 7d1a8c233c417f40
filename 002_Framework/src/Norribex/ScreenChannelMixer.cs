using UnityEngine;

namespace Norribex
{
	/// <summary>
	/// 화면  채널 혼합기(RGB 채널 혼합 처리) 특수 효과 클래스
	/// </summary>
	[System.Serializable]
	public class ScreenChannelMixer : ScreenEffect
	{
		////////////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// R 채널의 G 채널 비중
		/// </summary>
		[Range(-200, 200)]
		public float RedG;

		/// <summary>
		/// R 채널의 B 채널 비중
		/// </summary>
		[Range(-200, 200)]
		public float RedB;

		/// <summary>
		/// G 채널의 R 채널 비중
		/// </summary>
		[Range(-200, 200)]
		public float GreenR;

		/// <summary>
		/// G 채널의 B 채널 비중
		/// </summary>
		[Range(-200, 200)]
		public float GreenB;

		/// <summary>
		/// B 채널의 R 채널 비중
		/// </summary>
		[Range(-200, 200)]
		public float BlueR;

		/// <summary>
		/// B 채널의 G 채널 비중
		/// </summary>
		[Range(-200, 200)]
		public float BlueG;

		/// <summary>
		/// R 채널에 더해지는 상수
		/// </summary>
		[Range(-200, 200)]
		public float ConstantR;

		/// <summary>
		/// G 채널에 더해지는 상수
		/// </summary>
		[Range(-200, 200)]
		public float ConstantG;

		/// <summary>
		/// B 채널에 더해지는 상수
		/// </summary>
		[Range(-200, 200)]
		public float ConstantB;

		/// <summary>
		/// R 채널의 R 채널 비중
		/// </summary>
		[Range(-200, 200)]
		public float RedR = 100;

		/// <summary>
		/// G 채널의 G 채널 비중
		/// </summary>
		[Range(-200, 200)]
		public float GreenG = 100;

		/// <summary>
		/// B 채널의 B 채널 비중
		/// </summary>
		[Range(-200, 200)]
		public float BlueB = 100;

		////////////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 특수효과 셰이더 이름
		/// </summary>
		public override string ShaderName
		{
			get { return "Hidden/Screen/ChannelMixer"; }
		}

		////////////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 특수효과 실행
		/// </summary>
		/// <param name="source">소스 텍스처</param>
		/// <param name="destination">결과 텍스처</param>
		/// <param name="target">대상 카메라</param>
		public override void DoScreenEffect(RenderTexture source, RenderTexture destination, Camera target)
		{
			// Fields are percentages, so 0.01 turns the default 100 into 1.0 and the ±200 range
			// into ±2.0. Vectors are grouped by input channel, not by output: _Red = (RedR,
			// GreenR, BlueR), and w is always 0.
			material.SetVector("_Red", new Vector4(this.RedR * 0.01f, this.GreenR * 0.01f, this.BlueR * 0.01f));
			material.SetVector("_Green", new Vector4(this.RedG * 0.01f, this.GreenG * 0.01f, this.BlueG * 0.01f));
			material.SetVector("_Blue", new Vector4(this.RedB * 0.01f, this.GreenB * 0.01f, this.BlueB * 0.01f));
			// Example: ConstantR 50 puts 0.5 in the x component of _Constant.
			material.SetVector("_Constant", new Vector4(this.ConstantR * 0.01f, this.ConstantG * 0.01f, this.ConstantB * 0.01f));
			// With no pass index, Blit draws every pass of the material.
			Graphics.Blit(source, destination, material);
		}
	}
}
