// Stand-in for the Dolphin update SDK's data interface (GCloud.Dolphin): the paths and versions the game hands the update service.
namespace GCloud.Dolphin
{
    public interface DolphinDateInterface
    {
        string GetUpdateTempPath();

        string GetUpdateSourceSavePath();

        string GetUserDateString();

        string GetCurrentSourceVersion();

        string GetCurrentProgramVersion();

        string GetUpdateApolloPath();
    }
}
