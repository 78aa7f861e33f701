/*
 * On load, subscribes to project creation and registers the positioning and labelling services in
 * the Unity container, and each newly created project that has a plugin keyed "room" gets a
 * room-change worker from RoomTextPresenter.
 */
using System;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.PluginModel;
using ZalroZo.Haustechnik.Beschriftung.Presenters;
using ZalroZo.Haustechnik.Beschriftung.ViewModels;
using ZalroZo.Haustechnik.Beschriftung.Repositories;
using Unity;

namespace ZalroZo.Haustechnik.Beschriftung
{
    public class Plugin : PluginBase
    {
        #region PluginBase Member

        public override void OnLoadingPlugin()
        {
            // Only projects created after this subscription reach ProjectCreated.
            Workspace.ProjectCreated += new EventHandler<ZalroZo.Engine.DocumentModel.ProjectEventArgs>(ProjectCreated);
            // RegisterType maps each interface to its class, so a later resolve of the interface
            // from this container builds that class.
            ApplicationCore.Current.Container.RegisterType<Contracts.IPositionierungsService, PositionierungsService>();
            ApplicationCore.Current.Container.RegisterType<IBeschriftungsService, BeschriftungsService>();
        }
        #endregion

        #region private Member
        private void ProjectCreated(object sender, ProjectEventArgs e)
        {
            // Projects without a "room" plugin key are skipped and get no worker.
            if (e.NewProject.Plugins.ContainsKey("room"))
            {
                RoomTextPresenter.RegisterRoomChangedWorker(e.NewProject);
            }
        }
        #endregion
    }
}
