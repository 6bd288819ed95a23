/*
 * Holds five-entry tables indexed by difficulty: spawn and fire intervals in frames, hit points,
 * and score thresholds for appearances. The fields ending in F each hold one chosen entry from the
 * matching table.
 */
namespace GardeRa
{
	// 難易度ごとの値。添字は (int)GameFrameworkSample.Difficult：天国, 簡単, 普通, 難しい, 地獄
	public class Difficulty
	{
		// 出現・発射の間隔（フレーム）
		public int[] enemyComm = { 90, 60, 40, 30, 20 };	// 敵
		/// <summary>
		/// Example: at index 2, enemyComm gives one enemy every 40 frames, and enemy3Comm gives the
		/// trio every 600 frames.
		/// </summary>
		public int[] enemy3Comm = { 1200, 900, 600, 450, 300 };	// 敵3の三機
		public int[] enemyB = { 120, 90, 60, 45, 30 };	// 敵の弾
		public int[] enemy2B = { 90, 60, 45, 30, 20 };	// 敵2の弾

		// 体力
		public int[] enemyHP = { 10, 20, 30, 40, 50 };
		public int[] boss1HP = { 2000, 3000, 4000, 5000, 6000 };
		public int[] boss2HP = { 5000, 6000, 8000, 10000, 12000 };
		public int[] boss3HP = { 22000, 25000, 30000, 35000, 40000 };
		/// <summary>
		/// Boss HP grows with both the difficulty and the boss number.
		/// </summary>
		public int[] boss4HP = { 46000, 50000, 55000, 60000, 70000 };

		// 出現するスコア（ball2Comm はボス2の出現も兼ねる）
		public int[] bulletComm = { 1000, 1500, 2000, 3000, 4000 };	// 三連射
		/// <summary>
		/// Score thresholds rise with difficulty, so harder settings delay each appearance.
		/// </summary>
		public int[] ball1Comm = { 1500, 2000, 3000, 4000, 5000 };
		public int[] boss1Comm = { 3000, 4000, 5000, 6000, 8000 };
		public int[] ball2Comm = { 6000, 8000, 10000, 12000, 15000 };
		public int[] boss3Comm = { 12000, 16000, 20000, 25000, 30000 };

		// 選ばれた難易度の値（GameManager が上の表から写す）
		public int enemyCommF;
		public int enemy3CommF;
		public int enemyBF;
		public int enemy2BF;
		public int enemyHPF;
		public int boss1HPF;
		public int boss2HPF;
		public int boss3HPF;
		public int boss4HPF;
		public int boss1CommF;
		/// <summary>
		/// No boss2Comm table exists, so ball2Comm serves as the boss 2 threshold.
		/// </summary>
		public int boss2CommF;
		public int boss3CommF;
		public int ball1CommF;
		public int ball2CommF;
		public int bulletCommF;
	}
}
