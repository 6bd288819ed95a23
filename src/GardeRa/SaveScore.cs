/*
 * Reads the score table from an XML file, or starts an empty one, and in Save mode puts one score
 * in and writes the whole table back. Scores holds parallel arrays of Slots scores and their
 * times, where 0 marks a free slot. The constructor does all the work, so making an instance is
 * the load or save.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace GardeRa
{
	// スコアの保存と読み込み（/Documents/ の XML ファイル）
	public class SaveScore
	{
		public enum SaveOrLoad
		{
			Save,	// 読み込んでスコアを加え、書き戻す
			Load,	// 読み込むだけ
		}

		// 決まった数の枠。0 は空き
		public class Scores
		{
			public int[] _score = new int[Slots];
			public DateTime[] _dateTime = new DateTime[Slots];
		}

		public const int Slots = 10;
		// 端末では /Documents/score.xml。ここでは実行ファイルの隣の Documents/ がその書き込めるフォルダ
		public static readonly string FileName = Path.Combine(AppContext.BaseDirectory, "Documents", "score.xml");

		public Scores scores;

		public SaveScore(int score, SaveOrLoad saveOrLoad)
		{
			var serializer = new XmlSerializer(typeof(Scores));
			if (File.Exists(FileName))
			{
				using (var stream = File.OpenRead(FileName))
					scores = (Scores)serializer.Deserialize(stream);
			}
			else
			{
				scores = new Scores();	// まだスコアがない
			}

			if (saveOrLoad == SaveOrLoad.Save)
			{
				// 空きの枠、なければこのスコアより低い枠のうち一番低いものに入れる
				int slot = Array.IndexOf(scores._score, 0);
				if (slot < 0)
				{
					int lowest = 0;
					for (int i = 1; i < scores._score.Length; i++)
					{
						if (scores._score[i] < scores._score[lowest])
							lowest = i;
					}
					// Example: with every slot full and the lowest score 300, a new 500 replaces
					// it, while 300 or less is dropped and the unchanged table is still written.
					if (scores._score[lowest] < score)
						slot = lowest;
				}
				if (slot >= 0)
				{
					scores._score[slot] = score;
					scores._dateTime[slot] = DateTime.Now;
				}

				Directory.CreateDirectory(Path.GetDirectoryName(FileName));
				using (var stream = File.Create(FileName))
					serializer.Serialize(stream, scores);
			}
		}
	}
}
