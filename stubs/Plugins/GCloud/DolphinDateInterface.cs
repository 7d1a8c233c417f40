// Stand-in for the Dolphin update SDK's data interface (GCloud.Dolphin): the type the game hands the update service; the service asks it nothing.
namespace GCloud.Dolphin
{
    public interface DolphinDateInterface
    {
    }
}
