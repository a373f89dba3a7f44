// Stand-in for Unity's UI package: MenuPage imports the namespace and uses nothing from it.
namespace UnityEngine.UI
{
}
