/*
 * A full-screen dialog that shows a title and a score; it closes when Back is pressed or, once
 * SetTimer has started the count, after DisplayTime. Closing sets gs.UItoMenu and hides it, and
 * any hide, whatever its cause, sets gs.Step to Menu through the Hidden handler.
 */
using Sce.PlayStation.HighLevel.UI;

namespace GardeRa
{
	// スコアボード：スコアを見せ、時間切れか Back で閉じてメニューへ戻る
	public class ScoreboardDialog : Dialog
	{
		const float DisplayTime = 5000.0f;	// 表示時間（ミリ秒）

		GameFrameworkSample gs;
		Label Label_Score;
		float timer;

		public ScoreboardDialog(GameFrameworkSample gs) : base(null, null)
		{
			this.gs = gs;
			SetPosition(0, 0);
			SetSize(960, 544);

			Label title = new Label();
			title.Name = "Label_1";
			title.Text = "Score";
			title.SetPosition(380, 120);
			title.SetSize(200, 80);
			AddChildLast(title);

			Label_Score = new Label();
			Label_Score.Name = "Label_Score";
			Label_Score.Text = gs.Score.ToString();
			Label_Score.SetPosition(380, 240);
			Label_Score.SetSize(200, 40);
			AddChildLast(Label_Score);

			PreviewKeyEventReceived += (sender, e) => {
				if (e.KeyEventType == KeyEventType.Down && e.KeyType == KeyType.Back)
				{
					Close();
				}
			};
			// どう隠されても（Close でも Back を離したときでも）メニューへ戻る。OnUI は GameFrameworkSample が下ろす
			Hidden += (object sender, DialogEventArgs e) => {
				gs.Step = GameFrameworkSample.StepType.Menu;
			};
		}

		public void SetScore(string score)
		{
			Label_Score.Text = score;
		}

		// 表示時間を（再び）始める
		public void SetTimer()
		{
			timer = DisplayTime;
		}

		protected override void OnUpdate(float elapsedTime)
		{
			// Counts only while timer is positive, so nothing happens before SetTimer or after
			// Close sets it to 0; at about 16.7 ms a frame, 5000 ms lasts about 300 frames.
			if (timer > 0 && (timer -= elapsedTime) <= 0)
			{
				Close();
			}
		}

		// 閉じてメニューへ戻る。UItoMenu で閉じたときの押下をメニューが読み捨てる
		void Close()
		{
			timer = 0;
			gs.UItoMenu = true;
			Hide();
		}
	}
}
