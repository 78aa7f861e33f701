namespace ZalroZo.Haustechnik.Rohrnetz.LayerModel
{
    using ZalroZo.Haustechnik.LayerModel;

    public class RohrnetzLayers
    {
        public static LogicalLayer DENDOBJ
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer TWOBJ
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer TW
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer TWW
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer TWZ
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer AWOBJ
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer SW
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer RW
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer LT
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer AMW
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer DR
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer NE
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer HZOBJ
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer HZ_VL
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer HZ_RL
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer NGOBJ
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer NG
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer GS
        {
            get
            {
                return null;
            }
        }

        public static LogicalLayer Beschriftung
        {
            get
            {
                return null;
            }
        }
    }
}
