using ZalroZo.EntityModel.Beschriftung;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Eine Beschriftung in der Zeichnung: ihr Text und wie er dargestellt wird.
    /// </summary>
    public interface IBeschriftungsEntity
    {
        string BeschriftungsText { get; }

        BeschriftungsArt Art { get; }

        bool KursivDarstellen { get; }

        bool FettDarstellen { get; }

        BeschriftungsTextzeileSetting? TitelFormat { get; }

        BeschriftungsTextzeilenOrientation BeschriftungsTextOrientation { get; }
    }
}
