/*
 * Module view row type; all columns come from ApplicationUserView.
 */
namespace solneVik.Permissions.Domain.Views;

public class ModuleApplicationUserView : ApplicationUserView
{
}
