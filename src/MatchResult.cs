/// <summary>
/// Three outcome values; None is zero, so it is the default value.
/// </summary>
public enum MatchResult { None, Win, Lose }
