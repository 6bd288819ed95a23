/*
 * Builds a high-score dialog that lists saved scores from highest to lowest, each with the date it
 * was saved, and returns the game to the menu when closed. The constructor copies the nonzero
 * scores and works out which date goes with each rank. It then hooks up the list panel, whose
 * updater reads score and dateNum for each row.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;

namespace GardeRa
{
	public partial class MyScore : Dialog
	{
		/// <summary>
		/// For each rank i, the index into date and scoreBU of that score's saved entry.
		/// </summary>
		int[] dateNum;
		System.Collections.Generic.List<int> score;
		System.Collections.Generic.List<int> scoreBU;
		System.Collections.Generic.List<DateTime> date;
		GameFrameworkSample gs;

		public MyScore (GameFrameworkSample gs, SaveScore ss) : base (null, null)
		{
			InitializeWidget ();
			this.gs = gs;
			score = new System.Collections.Generic.List<int> ();
			scoreBU = new System.Collections.Generic.List<int> ();
			date = new System.Collections.Generic.List<DateTime> ();
			// Zero entries are skipped, so score, scoreBU and date stay the same length and in
			// save order until the sort below.
			for (int i = 0; i < ss.scores._score.Length; i++) {
				if (ss.scores._score [i] != 0) {
					score.Add (ss.scores._score [i]);
					scoreBU.Add (ss.scores._score [i]);
					date.Add (ss.scores._dateTime [i]);
				}
			}
			dateNum = new int[score.Count];
			score.Sort ();
			score.Reverse ();
			// Example: saved 30,50,30 sort to 50,30,30. Rank 0 maps to index 1, rank 1 to the last
			// unused 30 (index 2) and rank 2 to index 0, so equal scores never share a date entry.
			for (int i = 0; i < score.Count; i++) {
				dateNum [i] = i;
				if (scoreBU [i] != score [i] || Array.IndexOf (dateNum, i, 0, i) >= 0) {
					for (int j = 0; j < scoreBU.Count; j++) {
						if (scoreBU [j] == score [i] && Array.IndexOf (dateNum, j, 0, i) < 0) {
							dateNum [i] = j;
						}
					}
				}
			}
			ListSectionCollection Sections = new ListSectionCollection ();
			Sections.Add (new ListSection ("", score.Count));
			ListPanel_1.Sections = Sections;
			ListPanel_1.SetListItemUpdater (ListItemUpdater);
			ListPanel_1.PreviewKeyEventReceived += (sender, e) => {
				if (e.KeyEventType == KeyEventType.Down) {
					switch (e.KeyType) {
					case KeyType.Down:
						ListPanel_1.Move(0.5f);
						break;
					case KeyType.Up:
						ListPanel_1.Move(-0.5f);
						break;
					}
				}
			};
			// Hiding by any route other than the menu flag also sends the game back to the menu
			// step.
			Hidden += (object sender, DialogEventArgs e) => {
				if (!gs.UItoMenu) {
					Button_OK2(sender,e);
				}
			};
		}

		private void Button_OK (object sender, TouchEventArgs e)
		{
			Button_OK2 (sender, e);
		}

		/// <summary>
		/// Clears gs.OnUI and sets the step to Menu before hiding; the touch handler Button_OK
		/// routes here.
		/// </summary>
		private void Button_OK2 (object sender, EventArgs e)
		{
			Console.WriteLine ("back");
			gs.OnUI = false;
			gs.Step = GameFrameworkSample.StepType.Menu;
			Hide ();
		}

		private ListPanelItem ListItemCreator()
		{
			return new MyScoreListItem ();
		}

		private void ListItemUpdater(ListPanelItem item)
		{
			MyScoreListItem listItem = (MyScoreListItem) item;
			// The shown rank is the row index plus one, and the date is looked up through dateNum,
			// not by the row index.
			listItem.onUpdate((item.Index + 1).ToString(), score[item.Index].ToString(), date[dateNum[item.Index]].ToShortDateString());
		}

		private void ListPanel_PreviewKeyEventReceived(object sender, KeyEventArgs e)
		{
			if (e.KeyEventType == KeyEventType.Down) {
				switch (e.KeyType) {
				case KeyType.Down:
					ListPanel_1.Move(0.5f);
					break;
				case KeyType.Up:
					ListPanel_1.Move(-0.5f);
					break;
				}
			}
		}
	}
}
