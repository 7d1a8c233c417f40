/*
 * Holds one post-processing settings asset per building and switches the inherited active settings
 * to the one chosen by a numeric building type.
 */
using UnityEngine;

namespace SleekRender
{
	public class SleekRenderPostProcessInnerCity: SleekRenderPostProcess
	{
		public SleekRenderSettings goldBank;
		public SleekRenderSettings alchemyWorkShop;
		public SleekRenderSettings expeditionary;
		public SleekRenderSettings mainBuilding;
		public SleekRenderSettings warCollege;
		public SleekRenderSettings pub;
		public SleekRenderSettings supplyCenter;
		public SleekRenderSettings stable;
		public SleekRenderSettings cityWall;
		public SleekRenderSettings warWorkShop;
		public SleekRenderSettings innerLuckySpring;
		public SleekRenderSettings shop;

		/// <summary>
		/// Maps type 1 through 12 to one field each, numbered by this switch rather than by the
		/// field order. For example, 4 selects goldBank even though goldBank is declared first.
		/// </summary>
		public void SetSettingsParameters(int type)
		{
			// Any other value, including 0 or a negative number, matches no case and leaves the
			// current settings unchanged.
			switch (type)
			{
				case 1:
					settings = mainBuilding;
					break;
				case 2:
					settings = pub;
					break;
				case 3:
					settings = warCollege;
					break;
				case 4:
					settings = goldBank;
					break;
				case 5:
					settings = shop;
					break;
				case 6:
					settings = supplyCenter;
					break;
				case 7:
					settings = stable;
					break;
				case 8:
					settings = expeditionary;
					break;
				case 9:
					settings = innerLuckySpring;
					break;
				case 10:
					settings = cityWall;
					break;
				case 11:
					settings = warWorkShop;
					break;
				case 12:
					settings = alchemyWorkShop;
					break;
			}
		}

	}
}
