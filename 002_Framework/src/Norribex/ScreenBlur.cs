using UnityEngine;

namespace Norribex
{
	/// <summary>
	/// 화면 블러(흔들림) 특수효과 추상 클래스
	/// </summary>
	[System.Serializable]
	public abstract class ScreenBlur : ScreenEffect
	{
		////////////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 블러 방식
		/// </summary>
		public enum EMethod
		{
			/// <summary>
			/// 표준(속도 최적화)
			/// </summary>
			Standard = 0,
			/// <summary>
			/// 부드럽게(품질 최적화)
			/// </summary>
			Smooth
		}

		////////////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 블러 모드
		/// </summary>
		public enum EMode
		{
			/// <summary>
			/// 블러 강도값에 따라 블러 정도 변화
			/// </summary>
			Absolute = 0,
			/// <summary>
			/// 해상도에 따라 블러 정도 변화
			/// </summary>
			Relative
		}

		////////////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 블러 강도
		/// </summary>
		[FloatSliderAttribute(0.0f, 1.0f, 1.0f)]
		public float Intensity;

		/// <summary>
		/// 블러 방식
		/// </summary>
		public EMethod Method;

		/// <summary>
		/// 블러 모드
		/// </summary>
		public EMode Mode = EMode.Relative;

		/// <summary>
		/// 블러 반경
		/// </summary>
		[FloatSliderAttribute(0.0f)]
		public float Radius = 2.5f;

		////////////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// 특수효과 셰이더 이름
		/// </summary>
		public override string ShaderName
		{
			get { return "Hidden/Screen/Blur"; }
		}

		/// <summary>
		/// 특수효과 유효 여부
		/// </summary>
		public override bool IsEffectAwaken
		{
			get { return Radius > 0.0f; }
		}

		/// <summary>
		/// 결과 텍스처를 소스 텍스처 대상으로 지정하는 여부
		/// </summary>
		public override bool IsSelfDestination
		{
			get { return true; }
		}

		/// <summary>
		/// 특수효과 실행
		/// </summary>
		/// <param name="source_texture">소스 텍스처</param>
		/// <param name="destination_texture">결과 텍스처</param>
		/// <param name="target_camera">대상 카메라</param>
		public override void DoScreenEffect(RenderTexture source_texture, RenderTexture destination_texture, Camera target_camera)
		{
			float downsampling_scale;
			int iterations;
			// Base blur offset in UV, before the mode-specific scaling below.
			float blur_offset = Radius / 300.0f;

			//	블러 설정
			{
				// Below this radius one pass is enough. Each further factor of the limit adds a
				// pass, so Smooth runs more passes than Standard for the same radius.
				float downsampling_limit = (this.Method == EMethod.Standard) ? 36.0f : 6.0f;
				int real_max_length = (source_texture.width > source_texture.height) ? source_texture.width : source_texture.height;

				if (Mode == EMode.Absolute)
				{
					if (Radius < downsampling_limit)
					{
						iterations = 1;
					}
					else
					{
						// Example: Standard with Radius 100 gives log36(100) ≈ 1.29, so 2
						// iterations.
						iterations = Mathf.FloorToInt(Mathf.Log(Radius, downsampling_limit)) + 1;
					}
					// In Absolute mode this is a shrink divisor, clamped to 1 so the texture is
					// never enlarged. With 2 iterations, 100 / 9 ≈ 11.1.
					downsampling_scale = Radius / Mathf.Pow(3.0f, iterations);
					if (downsampling_scale < 1.0f)
					{
						downsampling_scale = 1.0f;
					}
					// In both modes the base offset comes to a third of the radius in source
					// pixels, measured in UV of the longer side.
					blur_offset *= 100.0f / real_max_length;
				}
				else
				{
					// Radius is a percentage of the longer side: 2.5 of 1920 is 48 pixels.
					float actual_radius = (Radius / 100.0f) * real_max_length;
					if (actual_radius < downsampling_limit)
					{
						iterations = 1;
					}
					else
					{
						iterations = Mathf.FloorToInt(Mathf.Log(actual_radius, downsampling_limit)) + 1;
					}
					// In Relative mode this is a target long-side length in pixels. For example,
					// 48 px on Standard gives 2 iterations and 1920 / (48 / 9) = 360.
					downsampling_scale = real_max_length / (actual_radius / Mathf.Pow(3.0f, iterations));
				}
			}
			// Returns either a temporary created for this call or the source itself, so every
			// release below compares against the source first.
			RenderTexture blur_texture = _DownsampleTexture(source_texture, downsampling_scale, iterations);

			//	블러 방향 및 크기 설정
			int blur_width = blur_texture.width;
			int blur_height = blur_texture.height;
			float blur_angle = 0.0f;
			float blur_angle_step = (Mathf.PI / 4.0f) / iterations;
			// Offsets triple every iteration, so the first pass runs at 1/3^(iterations-1) of the
			// base offset and the last pass reaches it.
			blur_offset /= Mathf.Pow(3.0f, iterations - 1);
			// The short axis is stretched by the aspect ratio so that both axes cover the same
			// pixel distance.
			Vector2 blur_size = (blur_width > blur_height)
				? new Vector2(blur_offset, blur_offset / blur_height * blur_width)
				: new Vector2(blur_offset / blur_width * blur_height, blur_offset);

			//	다운 샘플링된 텍스처와 블러 반복용 텍스처
			RenderTexture downsampled_texture = blur_texture;
			RenderTexture pass_texture;
			// Only this branch makes a separate buffer. Otherwise later passes write back into
			// blur_texture, which may be the source itself.
			if (Intensity < 0.0f && downsampled_texture == source_texture)
			{
				pass_texture = RenderTexture.GetTemporary(blur_width, blur_height, 0, source_texture.format);
				pass_texture.filterMode = FilterMode.Bilinear;
			}
			else
			{
				pass_texture = blur_texture;
			}

			//	블러 임시 버퍼
			RenderTexture blur_buf = RenderTexture.GetTemporary(blur_width, blur_height, 0, source_texture.format);
			blur_buf.filterMode = FilterMode.Bilinear;

			//	방향을 바꿔가며 블러 반복
			int remain_count = iterations;
			while (true)
			{
				Vector2 direction = new Vector2(Mathf.Sin(blur_angle), Mathf.Cos(blur_angle));
				Vector4 parameter = new Vector4(direction.x * blur_size.x, direction.y * blur_size.y, 0.0f, 0.0f);
				parameter.z = -parameter.x;
				parameter.w = -parameter.y;
				material.SetVector("_Parameter", parameter);
				Graphics.Blit(blur_texture, blur_buf, material, 0);
				blur_texture.DiscardContents();

				//	수직 방향
				parameter = new Vector4(direction.y * blur_size.x, -direction.x * blur_size.y, 0.0f, 0.0f);
				parameter.z = -parameter.x;
				parameter.w = -parameter.y;
				material.SetVector("_Parameter", parameter);
				blur_texture = pass_texture;
				// The last iteration stops before its perpendicular pass. The output blits below
				// apply that pass with the _Parameter just set.
				if (--remain_count <= 0)
				{
					break;
				}
				Graphics.Blit(blur_buf, blur_texture, material, 0);
				blur_buf.DiscardContents();
				blur_angle += blur_angle_step;
				blur_size *= 3.0f;
			}

			//	결과 텍스처에 출력
			// A null destination is the screen, which has no contents to discard.
			if (destination_texture != null)
				destination_texture.DiscardContents();
			if (Intensity >= 1.0f)
			{
				Graphics.Blit(blur_buf, destination_texture, material, 0);
				if (downsampled_texture != source_texture)
				{
					RenderTexture.ReleaseTemporary(downsampled_texture);
				}
			}
			else
			{
				//	블러 강도에 따라 소스 텍스처와 혼합
				material.SetFloat("_BlendAlpha", Intensity);
				if (downsampled_texture == source_texture)
				{
					if (source_texture == destination_texture)
					{
						Graphics.Blit(blur_buf, destination_texture, material, 5);
					}
					else
					{
						material.SetTexture("_SourceTexture", source_texture);
						Graphics.Blit(blur_buf, destination_texture, material, 6);
					}
				}
				else
				{
					// With a downsampled copy, the final perpendicular pass runs at low resolution
					// first. Passes 3 and 4 then write the full-size result, and pass 4 is given
					// the source as _SourceTexture.
					Graphics.Blit(blur_buf, blur_texture, material, 0);
					if (source_texture == destination_texture)
					{
						Graphics.Blit(blur_texture, destination_texture, material, 3);
					}
					else
					{
						material.SetTexture("_SourceTexture", source_texture);
						if (destination_texture != null)
							destination_texture.DiscardContents();
						Graphics.Blit(blur_texture, destination_texture, material, 4);
					}
					RenderTexture.ReleaseTemporary(downsampled_texture);
				}
			}

			//	임시 RenderTexture 해제
			RenderTexture.ReleaseTemporary(blur_buf);
			// blur_texture is pass_texture here. It is freed only when it is neither the source
			// nor the downsampled copy, which avoids a double release.
			if (blur_texture != source_texture && blur_texture != downsampled_texture)
			{
				RenderTexture.ReleaseTemporary(blur_texture);
			}
		}

		/// <summary>
		/// 소스 텍스처를 다운 샘플링
		/// </summary>
		/// <param name="source">소스 텍스처</param>
		/// <param name="downsample">다운 샘플링 계수</param>
		/// <param name="iterations">편도 반복 횟수</param>
		/// <returns>생성된 다운 샘플링 텍스처</returns>
		private RenderTexture _DownsampleTexture(RenderTexture source, float downsample, int iterations)
		{
			//	블러 스케일 연산
			float scale;
			// Absolute passes a divisor of at least 1 and Relative passes a target long-side
			// length, so both give a scale of at most 1.
			if (this.Mode == EMode.Absolute)
			{
				//	절대적
				scale = 1.0f / downsample;
			}
			else
			{
				//	상대적
				if (source.width > source.height)
				{
					if (source.width > downsample)
					{
						scale = downsample / source.width;
					}
					else
					{
						scale = 1.0f;
					}
				}
				else
				{
					if (source.height > downsample)
					{
						scale = downsample / source.height;
					}
					else
					{
						scale = 1.0f;
					}
				}
			}

			//	대상 텍스처의 폭, 높이
			int target_width = Mathf.RoundToInt(source.width * scale);
			int target_height = Mathf.RoundToInt(source.height * scale);

			//	대상 텍스처 폭 보정 수치
			if (target_width < 1)
			{
				target_width = 1;
			}
			else if (target_width > source.width)
			{
				target_width = source.width;
			}

			//	대상 텍스처 높이 보정 수치
			if (target_height < 1)
			{
				target_height = 1;
			}
			else if (target_height > source.height)
			{
				target_height = source.height;
			}

			//	긴 변을 기준으로 반복 종료 길이 결정
			int real_max_length;
			int target_max_length;
			if (source.width > source.height)
			{
				real_max_length = source.width;
				target_max_length = target_width;
			}
			else
			{
				real_max_length = source.height;
				target_max_length = target_height;
			}

			//	다운 샘플링 크기 및 포맷
			int downsampling_count_x = source.width;
			int downsampling_count_y = source.height;
			RenderTextureFormat downsampling_format = source.format;

			//	다운 샘플링을 시작할 최초의 RenderTexture는 source
			RenderTexture downsampling_source_texture = source;

			//	iterations이 2 미만이면 다운 샘플링 시 블러 적용
			bool is_blur_enabled = (iterations < 2);

			//	목표 길이에 도달할 때까지 1/4씩 다운 샘플링 반복
			while ((real_max_length /= 4) > target_max_length)
			{
				//	폭, 높이는 최소 1
				downsampling_count_x /= 4;
				if (downsampling_count_x < 1)
				{
					downsampling_count_x = 1;
				}
				downsampling_count_y /= 4;
				if (downsampling_count_y < 1)
				{
					downsampling_count_y = 1;
				}

				//	부드럽게 보정(매끄럽게)
				//	임시 RenderTexture 생성
				downsampling_source_texture.filterMode = FilterMode.Bilinear;
				// Bilinear filtering is set on the input before the 4:1 shrink. On the first step
				// this also changes the filter mode of the caller's source.
				RenderTexture downsampling_buf = RenderTexture.GetTemporary(downsampling_count_x, downsampling_count_y, 0, downsampling_format);

				//	흐림 상황에 따라 다운 샘플링 작업 분리
				if (is_blur_enabled)
				{
					//	상하좌우 가중 평균을 내서 다운 샘플링 실시
					Vector2 texelSize = downsampling_source_texture.texelSize;
					material.SetVector("_Parameter", new Vector4(texelSize.x, texelSize.y, -texelSize.x, -texelSize.y));

					//	이전 텍스처를 임시 RenderTexture에 복사
					Graphics.Blit(downsampling_source_texture, downsampling_buf, material, 1);
				}
				else
				{
					//	다운 샘플링만
					//	이전 텍스처를 임시 RenderTexture에 복사
					Graphics.Blit(downsampling_source_texture, downsampling_buf);
				}

				//	이전 임시 RenderTexture 해제(소스 텍스처 제외)
				if (downsampling_source_texture != source)
				{
					// The source belongs to the caller and is never released here.
					RenderTexture.ReleaseTemporary(downsampling_source_texture);
				}

				//	마지막 임시 RenderTexture 보관
				downsampling_source_texture = downsampling_buf;
			}

			//	목표 폭과 높이가 계산값 * 1.5 이하
			if (downsampling_count_x <= (target_width * 1.5f)
				&& downsampling_count_y <= (target_height * 1.5f))
			{
				// Example: 1920×1080 toward a 360 target. 480 > 360, so there is one step to
				// 480×270, and 120 ends the loop. Both sides are within 1.5× of the target, so it
				// is returned. If no step ran, this returns the source itself.
				return downsampling_source_texture;
			}

			//	계산 값 ~ 목표 폭 및 높이가 1.5배 이상 떨어진 경우 목표 사이즈로 한번 더 다운 샘플링
			//	다운 샘플링 대상이 되는 임시 RenderTexture의 생성
			RenderTexture final_buf = RenderTexture.GetTemporary(target_width, target_height, 0, downsampling_format);
			if (is_blur_enabled)
			{

				//	약간의 Blur 처리를 하며 다운 샘플링
				material.SetVector("_Parameter", new Vector4(
					downsampling_source_texture.texelSize.x, downsampling_source_texture.texelSize.y,
					-downsampling_source_texture.texelSize.x, -downsampling_source_texture.texelSize.y
					));

				//	RenderTexture에 복사(다운 샘플링)
				Graphics.Blit(downsampling_source_texture, final_buf, material, 1);
			}
			else
			{
				//	다운 샘플링만 ~ 최종 버퍼에 소스 텍스처 복사
				Graphics.Blit(downsampling_source_texture, final_buf);
			}

			//	임시 RenderTexture 해제
			if (downsampling_source_texture != source)
			{
				RenderTexture.ReleaseTemporary(downsampling_source_texture);
			}

			//	다운 샘플링된 RenderTexture 반환
			return final_buf;
		}
	}
}
