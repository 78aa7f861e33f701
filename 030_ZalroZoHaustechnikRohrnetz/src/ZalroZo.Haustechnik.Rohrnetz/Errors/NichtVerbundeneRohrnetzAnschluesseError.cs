/*
 * Two entity error types for connections that are not joined. The plural type holds a sequence of
 * connections. Its private handlers show or hide the connections' owner entities, and zoom to
 * those owners one at a time by cycling a stored index. The singular type binds one connection:
 * AddConnection sets the parent entity and takes the connection's owner as the arrow marker.
 * ToggleMarker then erases that marker if the current highlight set contains it, and draws it
 * otherwise.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Errors
{
    using System.Collections.Generic;
    using System.Linq;

    using ZalroZo.CadApi;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Entities.MarkerEntities;
    using ZalroZo.Haustechnik.Rohrnetz.Entities;

    public class NichtVerbundeneRohrnetzAnschluesseError : EntityError
    {
        private readonly string _markerText;
        /// <summary>
        /// Tracks whether the owners are currently drawn; each ToggleMarkers call flips it.
        /// </summary>
        private bool _markersVisible;
        /// <summary>
        /// Position of the next owner to zoom to. It wraps to 0 after the last one, so with three
        /// connections successive zooms go 0, 1, 2, 0.
        /// </summary>
        private int _indexOfZoomedEntity;

        public IEnumerable<CadEntityConnection> NichtVerbundeneAnschluesse
        {
            get
            {
                return this._nichtVerbundeneAnschluesse;
            }

            set
            {
                this._nichtVerbundeneAnschluesse = value;
            }
        }

        private void ToggleMarkers()
        {
            if (this._markersVisible)
            {
                foreach (var entity in this.NichtVerbundeneAnschluesse.Select(x => x.OwnerEntity))
                {
                    // Each owner is unloaded before it is erased. The show branch reverses this by
                    // clearing the modified flag, then loading and drawing.
                    entity.Unload();
                    entity.Erase();
                }

                this._markersVisible = false;

                return;
            }

            this._markersVisible = true;
            foreach (var entity in this.NichtVerbundeneAnschluesse.Select(x => x.OwnerEntity))
            {
                entity.ClearModified();
                entity.Load();
                entity.Draw();
            }
        }

        private void ZoomNext()
        {
            // When the first owner has no points, it returns without zooming or advancing the
            // index.
            if (this.NichtVerbundeneAnschluesse.First().OwnerEntity.GetPoints().Any() == false)
            {
                return;
            }

            var entity =
                this.NichtVerbundeneAnschluesse.Select(x => x.OwnerEntity).Skip(this._indexOfZoomedEntity).First();
            this.ParentEntity.CadDocument.Zoom(new CadHandle(entity.Handle));

            this._indexOfZoomedEntity += 1;
            if (this._indexOfZoomedEntity == this.NichtVerbundeneAnschluesse.Select(x => x.OwnerEntity).Count())
            {
                this._indexOfZoomedEntity = 0;
            }
        }

        private IEnumerable<CadEntityConnection> _nichtVerbundeneAnschluesse;
    }

    public class NichtVerbundenerRohrnetzAnschlussError : EntityError
    {
        private readonly CadEntityConnection _Connection;

        public ArrowMarkerEntity Marker;

        public void AddConnection(
            CadEntity entityInError,
            CadEntityConnection cadEntityConnection)
        {
            this.ParentEntity = entityInError;
            this.Marker = cadEntityConnection.OwnerEntity;
        }

        private void ToggleMarker(CadEntity entity)
        {
            if (EntityMarkers.Current.HighlightMarkers.Contains(this.Marker))
            {
                this.Marker.Erase();
                return;
            }

            this.Marker.Draw();
        }

        private void ZoomEntity(CadEntity entity)
        {
            entity.CadDocument.Zoom(entity.Handle);
        }
    }
}
