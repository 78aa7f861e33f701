using System.Collections.Generic;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Eine Gruppe von Objekten einer Zeichnung (z.B. ein Bauteil mit seinen Anschlussleitungen).
    /// </summary>
    public class CadEntityGroup
    {
        private readonly List<CadEntity> _children = new List<CadEntity>();

        public bool HasChildren(CadEntity entity)
        {
            return _children.Contains(entity);
        }

        public void Remove(CadEntity entity)
        {
            if (_children.Remove(entity))
            {
                entity.ParentGroup = null;
            }
        }
    }
}
