/*
 * Holds four static integers, each reached through a static property, so actors share values
 * without an instance. GameManager sets enemyCommander when a game starts; until set, each value
 * is 0.
 */
namespace GardeRa
{
    public class Global
    {
        static int enemyInterval;
        static int life;
        static int laser;
        static int deadCount;

        public static int enemyCommander
	    {
            get { return enemyInterval; }
            set { enemyInterval = value; }
	    }

        public static int bossLife
        {
            get { return life; }
            set { life = value; }
        }

        public static int Laser
        {
            get { return laser; }
            set { laser = value; }
        }

        public static int deadCou
        {
            get { return deadCount; }
            set { deadCount = value; }
        }
    }
}
