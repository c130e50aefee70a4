/*
 * Holds the main menu and training level names as shared string constants.
 */
namespace EVDEFEN
{
    public abstract class Levels
    {
        public const string MAIN_MENU_NAME     = "RotatingMech";
        public const string TRAINING_LEVEL_NAME = "Training_Level";
    }
}
