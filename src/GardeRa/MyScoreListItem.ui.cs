/*
 * Builds one score row from an icon image and three coloured labels, then sets their fixed bounds
 * for an orientation. The parameterless InitializeWidget picks landscape, which sizes each row 620
 * by 75 to match the 620-wide list panel in MyScore. onUpdate in the other part writes the label
 * text. The effect methods switch on the stored orientation but set nothing.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.Core.Imaging;

namespace GardeRa
{
	public partial class MyScoreListItem : ListPanelItem
	{
		ImageBox ImageBox_1;
		Label Rank;
		Label Date;
		Label Score;
		/// <summary>
		/// Orientation last set by SetWidgetLayout, read by the effect methods.
		/// </summary>
		LayoutOrientation _currentLayoutOrientation;

		private void InitializeWidget()
		{
			InitializeWidget(LayoutOrientation.Landscape);
		}
		
		private void InitializeWidget(LayoutOrientation orientation)
		{
			this.ImageBox_1 = new ImageBox();
			this.ImageBox_1.Name = "ImageBox_1";
			this.Rank = new Label();
			this.Rank.Name = "Rank";
			this.Date = new Label();
			this.Date.Name = "Date";
			this.Score = new Label();
			this.Score.Name = "Score";
			
			// Fully transparent row background, with alpha 0.
			this.BackgroundColor = new UIColor(0, 0, 0, 0);
			this.AddChildLast(this.ImageBox_1);
			this.AddChildLast(this.Rank);
			this.AddChildLast(this.Date);
			this.AddChildLast(this.Score);
			// The icon is loaded from an application asset path each time a row is constructed.
			this.ImageBox_1.Image = new ImageAsset("/Application/assets/Player2.png");
			// Rank is magenta, Date cyan and right-aligned, and Score yellow and centred; all
			// three are 20-point bold.
			this.Rank.TextColor = new UIColor(1, 0, 1, 1);
			this.Rank.Font = new UIFont(FontAlias.System, 20, FontStyle.Bold);
			this.Rank.LineBreak = LineBreak.Character;
			this.Date.TextColor = new UIColor(0, 1, 1, 1);
			this.Date.Font = new UIFont(FontAlias.System, 20, FontStyle.Bold);
			this.Date.LineBreak = LineBreak.Character;
			this.Date.HorizontalAlignment = HorizontalAlignment.Right;
			this.Score.TextColor = new UIColor(1, 1, 0, 1);
			this.Score.Font = new UIFont(FontAlias.System, 20, FontStyle.Bold);
			this.Score.LineBreak = LineBreak.Character;
			this.Score.HorizontalAlignment = HorizontalAlignment.Center;
			
			this.SetWidgetLayout(orientation);
			this.UpdateLanguage();
		}
		
		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			switch (orientation)
			{
			case LayoutOrientation.Portrait:
				this.SetSize(75, 600);
				this.Anchors = Anchors.None;
				this.ImageBox_1.SetPosition(51, -50);
				this.ImageBox_1.SetSize(200, 200);
				this.ImageBox_1.Anchors = Anchors.None;
				this.ImageBox_1.Visible = true;
				this.Rank.SetPosition(0, 12);
				this.Rank.SetSize(214, 36);
				this.Rank.Anchors = Anchors.None;
				this.Rank.Visible = true;
				this.Date.SetPosition(155, 19);
				this.Date.SetSize(214, 36);
				this.Date.Anchors = Anchors.None;
				this.Date.Visible = true;
				this.Score.SetPosition(306, 19);
				this.Score.SetSize(214, 36);
				this.Score.Anchors = Anchors.None;
				this.Score.Visible = true;
				break;
			// Landscape order from left to right: a 32x32 icon at x 23, then Rank from 96 to 156,
			// Score from 198 to 440 and Date from 440 to 580, with all labels at y 17 in the
			// 75-high row.
			case LayoutOrientation.Landscape:
				this.SetSize(620, 75);
				this.Anchors = Anchors.None;
				this.ImageBox_1.SetPosition(23, 21);
				this.ImageBox_1.SetSize(32, 32);
				this.ImageBox_1.Anchors = Anchors.None;
				this.ImageBox_1.Visible = true;
				this.Rank.SetPosition(96, 17);
				this.Rank.SetSize(60, 40);
				this.Rank.Anchors = Anchors.None;
				this.Rank.Visible = true;
				this.Date.SetPosition(440, 17);
				this.Date.SetSize(140, 40);
				this.Date.Anchors = Anchors.None;
				this.Date.Visible = true;
				this.Score.SetPosition(198, 17);
				this.Score.SetSize(242, 40);
				this.Score.Anchors = Anchors.None;
				this.Score.Visible = true;
				break;
			}
			// Recorded after the layout so the effect methods switch on the orientation actually
			// applied.
			this._currentLayoutOrientation = orientation;
		}
		
		// update by orientation and selected language
		public void UpdateLanguage()
		{
		}
		
		/// <summary>
		/// Both branches are empty, so calling this or StartDefaultEffect changes no widget state.
		/// </summary>
		public void InitializeDefaultEffect()
		{
			switch (this._currentLayoutOrientation)
			{
			case LayoutOrientation.Portrait:
				break;
			case LayoutOrientation.Landscape:
				break;
			}
		}
		
		public void StartDefaultEffect()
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
