// Stand-in for the notification plugin (not its code): two scripts import its namespace and call nothing in it.
namespace Assets.SimpleAndroidNotifications { }
