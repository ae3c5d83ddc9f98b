namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// Gives the pages the controller of the open project and writes their changes of it to the configuration.
    /// </summary>
    public class ControllerPresenter
    {
        static ControllerPresenter()
        {
            Instance = new ControllerPresenter();
        }

        private ControllerPresenter()
        {
        }

        public static ControllerPresenter Instance { get; private set; }

        /// <summary>
        /// The controller of the open project, or null when no project is open.
        /// </summary>
        public ControllerObject Controller
        {
            get { return DeviceInfo.Instance.Controller; }
        }

        public void SetName(string name)
        {
            ControllerObject controller = Controller;
            if (controller != null && controller.Name != name)
            {
                controller.Name = name;
                DeviceInfo.Instance.EditedConfiguationChanged(controller);
            }
        }

        public void SetDescription(string description)
        {
            ControllerObject controller = Controller;
            if (controller != null && controller.Description != description)
            {
                controller.Description = description;
                DeviceInfo.Instance.EditedConfiguationChanged(controller);
            }
        }
    }
}
