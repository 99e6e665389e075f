// Plain stand-in for the native Veedi video plug-in (com.play.im.VeediBridge), not rebuilt. It prints each
// call it gets; a video counts as loaded once the bridge has been set up.
using System;
using android.app;

namespace com.play.im
{
    public class VeediBridge
    {
        static readonly VeediBridge bridge = new VeediBridge();

        bool initialised;

        public static VeediBridge instance() => bridge;

        public void setContext(Activity context) => Received("setContext(" + context + ")");

        public void initVeedi(int gameId, int developerId)
        {
            Received("initVeedi(" + gameId + ", " + developerId + ")");
            initialised = true;
        }

        public bool isVeediLoaded()
        {
            Received("isVeediLoaded()");
            return initialised;
        }

        public void startPlayerActivity(int level) => Received("startPlayerActivity(" + level + ")");

        static void Received(string call) => Console.WriteLine("VeediBridge: " + call);
    }
}
