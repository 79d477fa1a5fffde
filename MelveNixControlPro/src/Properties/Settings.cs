/*
 * Holds an empty settings class whose constructor and two settings event handlers do nothing.
 */
namespace MelveNixControlPro.Properties {
    
    
    internal sealed class Settings 
    {
        
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
        }
    }
}
