namespace GardeRa
{
    public class Global
    {
        static int i;
        static int j;
        static int k;
        static int l;

        public static int enemyCommander
	    {
            get { return i; }
            set { i = value; }
	    }

        public static int bossLife
        {
            get { return j; }
            set { j = value; }
        }

        public static int Laser
        {
            get { return k; }
            set { k = value; }
        }

        public static int deadCou
        {
            get { return l; }
            set { l = value; }
        }
    }
}
