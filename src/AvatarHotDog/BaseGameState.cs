namespace AvatarHotDog
{
    /// <summary>
    /// The states a round of any game mode goes through.
    /// </summary>
    public enum BaseGameState
    {
        CountDown,
        Playing,
        GameOver,
        Paused,
    }
}
