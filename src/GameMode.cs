/// <summary>
/// Three kinds of play that MissionManager stores as the current game mode.
/// </summary>
public enum GameMode { Missions, Training, Championship }
