using UnityEngine;
using Melrotor;

namespace EVDEFEN
{
    /// <summary>
    /// Steps of the service start-up, as BootLoader reports them to MyGame.StartGameCenter.
    /// </summary>
    public enum GameCenterOp
    {
        SaveGameLoaded,
        ServiceInitializing,
        SignInOk,
        SignInError,
        ServiceReady,
        ServiceError,
        ServiceNotAvailable
    }

    /// <summary>
    /// Joins the game service that BootLoader.LoadServices starts (BootLoader.tgService) to the
    /// achievement manager and the leaderboard. Progress is kept and saved locally from the start;
    /// after sign-in it is also reported through ServiceAchievements and the external leaderboard.
    /// </summary>
    public static class MyGame
    {
        /// <summary>
        /// Leaderboard weights per ScoreValueType: PlayerScore, AchievementCompleted,
        /// WhiteBotKilled, UberBotKilled.
        /// </summary>
        private static readonly int[] scoreWeights = new int[] { 1, 10, 10, 100 };

        private static IAchievementManager _AchievementManager;
        private static ILeaderboardHelper _Leaderboard = new ScoreManager();
        private static bool scoresLoaded = false;

        /// <summary>
        /// True once a game service exists; progress is only counted while it is.
        /// </summary>
        public static bool isGameCenterAvailable { get; private set; }

        /// <summary>
        /// Created with BootLoader's start-up (it reads the achievements file from the data folder
        /// that BootLoader sets), so a first read runs BootLoader.DoInit, as GameModel.GetInstance does.
        /// </summary>
        public static IAchievementManager AchievementManager
        {
            get
            {
                if (_AchievementManager == null && !BootLoader.IsInitialized)
                    BootLoader.DoInit();
                if (_AchievementManager == null)
                    CreateAchievementManager();
                return _AchievementManager;
            }
        }

        /// <summary>
        /// Local ScoreManager until the player signs in, then a LeaderboardHelper over the service.
        /// </summary>
        public static ILeaderboardHelper Leaderboard
        {
            get { return _Leaderboard; }
        }

        public static void StartGameCenter(GameCenterOp op)
        {
            if (A.Log) Debug.Log("MyGame.StartGameCenter " + op);
            switch (op)
            {
                case GameCenterOp.ServiceInitializing:
                    if (_AchievementManager == null)
                        CreateAchievementManager();
                    isGameCenterAvailable = true;
                    break;
                case GameCenterOp.SignInOk:
                    // The service hands out its achievement client only to a signed-in player;
                    // BootLoader starts that client right after this call.
                    JoinAchievements(BootLoader.tgService);
                    SetLeaderboard(CreateLeaderboard(), scoresLoaded ? CurrentScores() : null);
                    break;
                case GameCenterOp.SaveGameLoaded:
                    // GameModel has copied the saved scores into GameData.scores.
                    scoresLoaded = true;
                    SetLeaderboard(CreateLeaderboard(), (int[])GameData.INSTANCE.scores.Clone());
                    break;
                case GameCenterOp.ServiceNotAvailable:
                    isGameCenterAvailable = false;
                    break;
                default:
                    // SignInError, ServiceReady, ServiceError: progress stays local and in the file.
                    break;
            }
        }

        /// <summary>
        /// Copies the leaderboard values into GameData.scores, which the save game holds.
        /// </summary>
        public static void SaveLeaderboard()
        {
            if (scoresLoaded && GameData.INSTANCE != null)
                LeaderboardHelper.SaveLeaderboard(_Leaderboard, GameData.INSTANCE);
        }

        public static bool IsExternalLeaderBoard()
        {
            return !_Leaderboard.IsLocal;
        }

        private static void CreateAchievementManager()
        {
            EVDEFEN.AchievementManager manager = new EVDEFEN.AchievementManager();
            _AchievementManager = manager;
            manager.LoadAchievements();
        }

        private static void JoinAchievements(EVDEFEN.Service.IServiceFacade service)
        {
            EVDEFEN.Service.IAchievementClient client = service != null ? service.Achievements : null;
            if (client != null)
                AchievementManager.SetGameCenter(new ServiceAchievements(client, AchievementManager));
        }

        private static ILeaderboardHelper CreateLeaderboard()
        {
            EVDEFEN.Service.IServiceFacade service = BootLoader.tgService;
            if (service != null && service.IsConnected)
                return new LeaderboardHelper(service);
            return new ScoreManager();
        }

        private static void SetLeaderboard(ILeaderboardHelper leaderboard, int[] scores)
        {
            if (scores != null)
                leaderboard.InitScore(scores, scoreWeights);
            _Leaderboard = leaderboard;
        }

        private static int[] CurrentScores()
        {
            int[] scores = new int[scoreWeights.Length];
            for (int i = 0; i < scores.Length; i++)
                scores[i] = _Leaderboard.LeaderboardValue((ScoreValueType)i);
            return scores;
        }
    }
}
