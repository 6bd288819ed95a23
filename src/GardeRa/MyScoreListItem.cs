/*
 * A list row showing one rank, score and date: Creator gives the list panel new rows, and
 * MyScore's updater fills their labels through onUpdate.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.UI;

namespace GardeRa
{
	public partial class MyScoreListItem : ListPanelItem
	{
		public static ListPanelItem Creator()
		{
			return new MyScoreListItem();
		}

		public MyScoreListItem()
		{
			InitializeWidget();
		}

		/// <summary>
		/// update
		/// </summary>
		public void onUpdate(string rank, string score, string date)
		{
			Rank.Text = rank;
			Score.Text = score;
			Date.Text = date;
		}
	}
}
