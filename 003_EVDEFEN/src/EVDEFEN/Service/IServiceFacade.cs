/*
 * Single entry point for platform services: it exposes achievements and data storage, hands out
 * leaderboards by id, runs sign-in and sign-out, and reports each step through provider callbacks.
 */
namespace EVDEFEN.Service
{
    public abstract class IServiceFacade
    {
        public ServiceCallback onProviderInit;
        public ServiceCallback onProviderSignIn;
        public ServiceCallback onProviderSignOut;

        public ServiceCallbackError onProviderInitError;
        public ServiceCallbackError onProviderSignInError;

        abstract public IAchievementClient Achievements { get; }
        abstract public IDataStore DataStore { get; }
        public bool IsConnected { get { return _isConnected; } }
        /// <summary>
        /// Subclasses override this to report a local provider; the base reports false.
        /// </summary>
        public virtual bool IsLocal { get { return false;} }

        abstract public void SignIn();
        abstract public void SignOut();

        abstract public ILeaderboard GetLeaderboard(string id);
        abstract public void SetDefaultLeaderboard(string id);


        protected bool _isConnected = false;

        protected IAchievementClient _achievements;
        protected IDataStore _data;

    }
}
