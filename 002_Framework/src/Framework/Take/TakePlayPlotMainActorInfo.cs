/*
 * Answers a take's plot main-actor query by forwarding it to ScriptSystem.GetPlotMainActor.
 */
namespace Framework.Take
{
    public class TakePlayPlotMainActorInfo : IPlotMainActorInfo
    {
        private TakePlay _take_play;

        public TakePlayPlotMainActorInfo(TakePlay take_play)
        {
            _take_play = take_play;
        }

        public MainActorInfo GetPlotMainActor()
        {
            return ScriptSystem.GetPlotMainActor();
        }
    }
}
