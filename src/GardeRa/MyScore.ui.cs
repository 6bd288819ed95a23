/*
 * Creates and styles the score dialog's title, column headers and list panel, then places them for
 * a given orientation. The parameterless InitializeWidget defaults to landscape. Widgets are
 * created before SetWidgetLayout and UpdateLanguage run, because both set bounds and text on those
 * fields. Rows come from MyScoreListItem.Creator, while MyScore.cs supplies the section count and
 * the row updater.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.Core.Imaging;

namespace GardeRa
{
	public partial class MyScore : Dialog
	{
		Label Label_1;
		Label Label_Score;
		Label Label_Rank;
		Label Label_Date;
		ListPanel ListPanel_1;
		/// <summary>
		/// Orientation last applied by SetWidgetLayout, read by onShowing and onShown.
		/// </summary>
		LayoutOrientation _currentLayoutOrientation;

		private void InitializeWidget()
		{
			InitializeWidget(LayoutOrientation.Landscape);
		}
		
		/// <summary>
		/// Every field is instantiated first because the styling, child-adding and layout steps
		/// below dereference each one; children are added in field order, ending with the list
		/// panel.
		/// </summary>
		private void InitializeWidget(LayoutOrientation orientation)
		{
			this.Label_1 = new Label();
			this.Label_1.Name = "Label_1";
			this.Label_Score = new Label();
			this.Label_Score.Name = "Label_Score";
			this.Label_Rank = new Label();
			this.Label_Rank.Name = "Label_Rank";
			this.Label_Date = new Label();
			this.Label_Date.Name = "Label_Date";
			this.ListPanel_1 = new ListPanel();
			this.ListPanel_1.Name = "ListPanel_1";
			
			// A custom background with no image and an opaque black colour gives the dialog a
			// plain black backdrop.
			this.BackgroundStyle = DialogBackgroundStyle.Custom;
			this.CustomBackgroundImage = null;
			this.CustomBackgroundNinePatchMargin = new NinePatchMargin(0, 0, 0, 0);
			this.CustomBackgroundColor = new UIColor(0, 0, 0, 1);
			this.AddChildLast(this.Label_1);
			this.AddChildLast(this.Label_Score);
			this.AddChildLast(this.Label_Rank);
			this.AddChildLast(this.Label_Date);
			this.AddChildLast(this.ListPanel_1);
			// Hiding the dialog plays a TiltDropEffect.
			this.HideEffect = new TiltDropEffect();
			this.Label_1.TextColor = new UIColor(1, 0, 0, 1);
			// The title is red, 56-point bold italic, with a half-transparent grey shadow offset 5
			// pixels; the three column headers below share a white 25-point style with a 2-pixel
			// shadow.
			this.Label_1.Font = new UIFont(FontAlias.System, 56, FontStyle.Bold | FontStyle.Italic);
			this.Label_1.LineBreak = LineBreak.Character;
			this.Label_1.HorizontalAlignment = HorizontalAlignment.Center;
			this.Label_1.TextShadow = new TextShadowSettings{Color = new UIColor(0.5019608f, 0.5019608f, 0.5019608f, 0.49803922f), HorizontalOffset = 5f, VerticalOffset = 5f};
			this.Label_Score.TextColor = new UIColor(1, 1, 1, 1);
			this.Label_Score.Font = new UIFont(FontAlias.System, 25, FontStyle.Regular);
			this.Label_Score.LineBreak = LineBreak.Character;
			this.Label_Score.HorizontalAlignment = HorizontalAlignment.Center;
			this.Label_Score.TextShadow = new TextShadowSettings{Color = new UIColor(0.5019608f, 0.5019608f, 0.5019608f, 0.49803922f), HorizontalOffset = 2f, VerticalOffset = 2f};
			this.Label_Rank.TextColor = new UIColor(1, 1, 1, 1);
			this.Label_Rank.Font = new UIFont(FontAlias.System, 25, FontStyle.Regular);
			this.Label_Rank.LineBreak = LineBreak.Character;
			this.Label_Rank.HorizontalAlignment = HorizontalAlignment.Center;
			this.Label_Rank.TextShadow = new TextShadowSettings{Color = new UIColor(0.5019608f, 0.5019608f, 0.5019608f, 0.49803922f), HorizontalOffset = 2f, VerticalOffset = 2f};
			this.Label_Date.TextColor = new UIColor(1, 1, 1, 1);
			this.Label_Date.Font = new UIFont(FontAlias.System, 25, FontStyle.Regular);
			this.Label_Date.LineBreak = LineBreak.Character;
			this.Label_Date.HorizontalAlignment = HorizontalAlignment.Center;
			this.Label_Date.TextShadow = new TextShadowSettings{Color = new UIColor(0.5019608f, 0.5019608f, 0.5019608f, 0.49803922f), HorizontalOffset = 2f, VerticalOffset = 2f};
			// Item borders and section headers are hidden, so the single unnamed section that
			// MyScore.cs adds appears as one plain list.
			this.ListPanel_1.ScrollBarVisibility = ScrollBarVisibility.ScrollableVisible;
			this.ListPanel_1.ShowItemBorder = false;
			this.ListPanel_1.ShowSection = false;
			this.ListPanel_1.ShowEmptySection = false;
			// MyScoreListItem.Creator builds the rows, and MyScore.cs registers the matching
			// updater that fills them.
			this.ListPanel_1.SetListItemCreator(new ListItemCreator(MyScoreListItem.Creator));
			
			this.SetWidgetLayout(orientation);
			this.UpdateLanguage();
		}
		
		/// <summary>
		/// Sets fixed pixel bounds with no anchors for the dialog and every widget, on a 544x960
		/// portrait or 960x544 landscape screen; any other orientation value leaves the bounds
		/// unchanged but is still recorded.
		/// </summary>
		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			switch (orientation)
			{
			case LayoutOrientation.Portrait:
				this.SetPosition(0, 0);
				this.SetSize(544, 960);
				this.Anchors = Anchors.None;
				this.Label_1.SetPosition(360, 4);
				this.Label_1.SetSize(214, 36);
				this.Label_1.Anchors = Anchors.None;
				this.Label_1.Visible = true;
				this.Label_Score.SetPosition(380, 80);
				this.Label_Score.SetSize(214, 36);
				this.Label_Score.Anchors = Anchors.None;
				this.Label_Score.Visible = true;
				this.Label_Rank.SetPosition(380, 80);
				this.Label_Rank.SetSize(214, 36);
				this.Label_Rank.Anchors = Anchors.None;
				this.Label_Rank.Visible = true;
				this.Label_Date.SetPosition(380, 80);
				this.Label_Date.SetSize(214, 36);
				this.Label_Date.Anchors = Anchors.None;
				this.Label_Date.Visible = true;
				this.ListPanel_1.SetPosition(180, 120);
				this.ListPanel_1.SetSize(854, 400);
				this.ListPanel_1.Anchors = Anchors.None;
				this.ListPanel_1.Visible = true;
				break;
			case LayoutOrientation.Landscape:
				this.SetPosition(0, 0);
				this.SetSize(960, 544);
				this.Anchors = Anchors.None;
				this.Label_1.SetPosition(380, 0);
				this.Label_1.SetSize(200, 80);
				this.Label_1.Anchors = Anchors.None;
				this.Label_1.Visible = true;
				this.Label_Score.SetPosition(380, 80);
				this.Label_Score.SetSize(200, 40);
				this.Label_Score.Anchors = Anchors.None;
				this.Label_Score.Visible = true;
				// The landscape headers sit in one row at y 80: Rank at x 240, Score at 380 and
				// Date at 640. They are above the list panel, which spans x 160 to 780 and y 120
				// to 500.
				this.Label_Rank.SetPosition(240, 80);
				this.Label_Rank.SetSize(80, 40);
				this.Label_Rank.Anchors = Anchors.None;
				this.Label_Rank.Visible = true;
				this.Label_Date.SetPosition(640, 80);
				this.Label_Date.SetSize(80, 40);
				this.Label_Date.Anchors = Anchors.None;
				this.Label_Date.Visible = true;
				this.ListPanel_1.SetPosition(160, 120);
				this.ListPanel_1.SetSize(620, 380);
				this.ListPanel_1.Anchors = Anchors.None;
				this.ListPanel_1.Visible = true;
				break;
			}
			// Stored last so onShowing and onShown see the orientation just applied.
			this._currentLayoutOrientation = orientation;
		}
		
		// update by orientation and selected language
		public void UpdateLanguage()
		{
			// The text is fixed whatever the orientation; the title and the score header both read
			// Score.
			Label_1.Text = "Score";
			Label_Score.Text = "Score";
			Label_Rank.Text = "Rank";
			Label_Date.Text = "Date";
		}
		
		/// <summary>
		/// Branches on the stored orientation but takes no action in either case; onShown below
		/// does the same.
		/// </summary>
		private void onShowing(object sender, EventArgs e)
		{
			switch (this._currentLayoutOrientation)
			{
			case LayoutOrientation.Portrait:
				break;
			case LayoutOrientation.Landscape:
				break;
			}
		}
		
		private void onShown(object sender, EventArgs e)
		{
			switch (this._currentLayoutOrientation)
			{
			case LayoutOrientation.Portrait:
				break;
			case LayoutOrientation.Landscape:
				break;
			}
		}
	}
}
