/*
 * Defines the drawing-legend entity. It stores the user-drawn frame, and its Update only shows a
 * message that the entity cannot be changed.
 */
using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.EntityModel.Editors;
using ZalroZo.EntityModel.Entities;
using ZalroZo.Haustechnik.Beschriftung.ViewModels;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using BeschriftungResources = ZalroZo.Haustechnik.Beschriftung.Properties.Resources;

namespace ZalroZo.Haustechnik.Beschriftung.Entities
{
    [CadEntityRegistration("Legende", "Zeichnungslegende")]
    public class LegendeEntity : CadEntity, IUpdatableEntity
    {
        /// <summary>
        /// Der Rahmen, in den die Legende gezeichnet ist (ihn zieht der Benutzer auf).
        /// </summary>
        public BoundingBox Rahmen { get; set; }

        /// <summary>
        /// Update changes nothing on the entity; it only informs the user.
        /// </summary>
        public void Update()
        {
            Cad.MessageBox.Show("Dieses Entity kann nicht geändert werden!");
        }
    }
}
