// Stands in for the Adad banner ads SDK: logs when the banner is shown or hidden.
using UnityEngine;

namespace Adad
{
	public static class Banner
	{
		static bool shown;

		public static void Show()
		{
			if (!shown) Debug.Log("[Adad] banner shown");
			shown = true;
		}

		public static void Hide()
		{
			if (shown) Debug.Log("[Adad] banner hidden");
			shown = false;
		}
	}
}
