// Stands in for SimHub (the host program): the game data it hands to a plug-in on every frame.
// Only the members that src/ reads; the host (or a test) fills them.
using System;

namespace GameReaderCommon
{
    public class GameData
    {
        public bool GameRunning { get; set; }
        public string GameName { get; set; }
        public string SessionId { get; set; }
        public StatusDataBase NewData { get; set; }
    }

    public class StatusDataBase
    {
        public string TrackIdWithConfig { get; set; }
        public string CarId { get; set; }
        public string SessionTypeName { get; set; }
        public bool IsSessionRestart { get; set; }
        public double Fuel { get; set; }
        public int IsInPitLane { get; set; }
        public int IsInPit { get; set; }
        public bool LapInvalidated { get; set; }
        public int CompletedLaps { get; set; }
        public int TotalLaps { get; set; }
        public TimeSpan LastLapTime { get; set; }
        public TimeSpan CurrentLapTime { get; set; }
        public TimeSpan SessionTimeLeft { get; set; }
        public double TrackPositionPercent { get; set; }
        public double SpeedKmh { get; set; }
        public string Gear { get; set; }
        public double Rpms { get; set; }
        public double MaxRpm { get; set; }
        public double CarSettings_RPMRedLineReached { get; set; }
        public int Flag_Green { get; set; }
        public int Flag_Yellow { get; set; }
        public int Flag_Blue { get; set; }
        public int Flag_White { get; set; }
        public int Flag_Black { get; set; }
        public int Flag_Checkered { get; set; }
        public int Flag_Orange { get; set; }
        public int PitLimiterOn { get; set; }
        public int SpotterCarLeft { get; set; }
        public int SpotterCarRight { get; set; }
        public int ABSActive { get; set; }
        public int TCActive { get; set; }
        public int CarSettings_FuelAlertActive { get; set; }
        public int DRSAvailable { get; set; }
        public int DRSEnabled { get; set; }
        public int TurnIndicatorLeft { get; set; }
        public int TurnIndicatorRight { get; set; }
        public int EngineIgnitionOn { get; set; }
        public int EngineStarted { get; set; }
    }
}
