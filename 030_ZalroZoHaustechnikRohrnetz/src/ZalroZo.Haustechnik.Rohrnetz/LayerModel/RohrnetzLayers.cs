/*
 * Static shortcuts to named logical layers. Each property looks up its layer in the shared
 * LogicalLayers instance on every read, passing its own name as the key through nameof. Renaming a
 * property therefore changes the key it asks for, and the lookup must find a layer registered
 * under exactly that name. Nothing is cached here, so each read returns whatever the instance
 * holds at that moment.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.LayerModel
{
    using ZalroZo.Haustechnik.LayerModel;

    /// <summary>
    /// Holds no instance state; every member is a static lookup.
    /// </summary>
    public class RohrnetzLayers
    {
        public static LogicalLayer DENDOBJ
        {
            get
            {
                // nameof(DENDOBJ) yields the text DENDOBJ, so this reads the entry with that key.
                // What a missing key does depends on the LogicalLayers indexer.
                return LogicalLayers.Instance[nameof(DENDOBJ)];
            }
        }

        public static LogicalLayer TWOBJ
        {
            get
            {
                return LogicalLayers.Instance[nameof(TWOBJ)];
            }
        }

        public static LogicalLayer TW
        {
            get
            {
                return LogicalLayers.Instance[nameof(TW)];
            }
        }

        public static LogicalLayer TWW
        {
            get
            {
                return LogicalLayers.Instance[nameof(TWW)];
            }
        }

        public static LogicalLayer TWZ
        {
            get
            {
                return LogicalLayers.Instance[nameof(TWZ)];
            }
        }

        public static LogicalLayer AWOBJ
        {
            get
            {
                return LogicalLayers.Instance[nameof(AWOBJ)];
            }
        }

        public static LogicalLayer SW
        {
            get
            {
                return LogicalLayers.Instance[nameof(SW)];
            }
        }

        public static LogicalLayer RW
        {
            get
            {
                return LogicalLayers.Instance[nameof(RW)];
            }
        }

        public static LogicalLayer LT
        {
            get
            {
                return LogicalLayers.Instance[nameof(LT)];
            }
        }

        public static LogicalLayer AMW
        {
            get
            {
                return LogicalLayers.Instance[nameof(AMW)];
            }
        }

        public static LogicalLayer DR
        {
            get
            {
                return LogicalLayers.Instance[nameof(DR)];
            }
        }

        public static LogicalLayer NE
        {
            get
            {
                return LogicalLayers.Instance[nameof(NE)];
            }
        }

        public static LogicalLayer HZOBJ
        {
            get
            {
                return LogicalLayers.Instance[nameof(HZOBJ)];
            }
        }

        public static LogicalLayer HZ_VL
        {
            get
            {
                // The underscore is part of the key: this asks for HZ_VL, not HZVL.
                return LogicalLayers.Instance[nameof(HZ_VL)];
            }
        }

        public static LogicalLayer HZ_RL
        {
            get
            {
                return LogicalLayers.Instance[nameof(HZ_RL)];
            }
        }

        public static LogicalLayer NGOBJ
        {
            get
            {
                return LogicalLayers.Instance[nameof(NGOBJ)];
            }
        }

        public static LogicalLayer NG
        {
            get
            {
                return LogicalLayers.Instance[nameof(NG)];
            }
        }

        public static LogicalLayer GS
        {
            get
            {
                return LogicalLayers.Instance[nameof(GS)];
            }
        }

        public static LogicalLayer Beschriftung
        {
            get
            {
                // Unlike the other keys this one is a mixed-case word, and nameof passes it
                // exactly as written.
                return LogicalLayers.Instance[nameof(Beschriftung)];
            }
        }
    }
}
