/*
 * Serializable periodic signal generator. Evaluate maps a time to one of five wave shapes, then
 * applies an optional absolute value, inversion, amplitude and a constant offset.
 */
using System;
using UnityEngine;

namespace Norribex
{
	[Serializable]
	public sealed class SignalWave
	{
		public enum SignalType{ Sine, Square, Triangle, Sawtooth, Pulse, }
		[SerializeField]
		private SignalType _wave_type = SignalType.Sine;
		public SignalType WaveType{ get{ return _wave_type; } set{ _wave_type = value; } }

		// 周波数[Hz] == 1ユニット時間当たりの繰り返し数
		[SerializeField]
		private float _frequency = 1.0f;
		public float Frequency{ get{ return _frequency; } set{ _frequency = value; } }

		[SerializeField]
		private float _phase; // 位相
		public float Phase{ get{ return _phase; } set{ _phase = value; } }

		[SerializeField]
		private float _amplitude = 1.0f; // 振幅
		public float Amplitude{ get{ return _amplitude; } set{ _amplitude = value; } }

		[SerializeField]
		private float _constant = 0.0f; // オフセット
		public float Constant{ get{ return _constant; } set{ _constant = value; } }

		// 反転された波形を適用するか
		[SerializeField]
		private float _invert = 1.0f;
		/// <summary>
		/// Inversion is stored as a multiplier, -1 or 1, which Evaluate applies directly.
		/// </summary>
		public bool Invert{ get{ return Mathy.IsSame(_invert, -1.0f); } set{ _invert = value ? -1 : 1; } }

		// 絶対値波形を適用するか
		[SerializeField]
		private bool _absolute;
		public bool Absolute{ get{ return _absolute; } set{ _absolute = value; } }

		// デフォルトコンストラクタ
		public SignalWave(){}

		public SignalWave(SignalType signal_type)
		{
			_wave_type = signal_type;
		}

		public SignalWave(SignalType signal_type, float frequency, float amplitude, float phase)
		{
			_wave_type = signal_type;
			_frequency = frequency;
			_amplitude = amplitude;
			_phase = phase;
		}

		public float Evaluate(float time)
		{
			// This value counts cycles, not radians: frequency 2 at time 0.25 gives 0.5, which is
			// half a cycle.
			var radian_component = _frequency * time + _phase;

			float signal; // 信号波形値
			switch (_wave_type)
			{
			case SignalType.Sine: // 正弦波
				signal = (float)Math.Sin(2.0 * Math.PI * radian_component);
				break;
			case SignalType.Square: // 矩形波
				signal = Math.Sign(Math.Sin(2.0 * Math.PI * radian_component));
				break;
			case SignalType.Triangle: // 三角波
				// At 0.25 cycles this gives 1 - 4*0 = 1, at 0 it gives 1 - 4*0.25 = 0, and at 0.75
				// it gives 1 - 4*0.5 = -1.
				signal = 1.0f - 4.0f * (float)Math.Abs(Math.Round(radian_component - 0.25f) - (radian_component - 0.25f));
				break;
			case SignalType.Sawtooth: // 鋸波
				// The ramp runs from -1 to 1 and is centred on whole numbers: 0.25 gives
				// 2*(0.25-0) = 0.5, and 0.6 gives 2*(0.6-1) = -0.8.
				signal = 2.0f * (radian_component - (float)Math.Floor(radian_component + 0.5f));
				break;
			case SignalType.Pulse: // パルス波
				// The result is 1 only where |sin| is at least 0.99, which gives narrow spikes
				// near a quarter and three quarters of each cycle, and 0 everywhere else.
				signal = Math.Abs(Math.Sin(2.0 * Math.PI * radian_component)) < 0.99 ? 0 : 1;
				break;
			default: // エラー
				return 1.0f;
			}

			// 絶対値波形
			if (Absolute && signal < 0.0f) signal = -signal;

			return _invert * _amplitude * signal + _constant;
		}
	}
}
