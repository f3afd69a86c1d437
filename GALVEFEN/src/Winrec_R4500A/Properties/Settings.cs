/*
 * Gives Settings an empty constructor and two empty handler methods; the constructor attaches
 * neither handler to any event.
 */
namespace GALVEFEN.Winrec_R4500A.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
        }

        private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e)
        {
        }

        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
