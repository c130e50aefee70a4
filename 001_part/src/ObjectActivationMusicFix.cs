// The scene-activation classes call MusicFix() once their objects are switched on: it applies the
// music setting to the audio sources that have just come to life (see MusicManager.SetMusic).
public partial class ObjectActivation { void MusicFix() { MusicManager.SetMusic(MusicManager.IsPlayingAllowed); } }
public partial class ObjectActivation2 { void MusicFix() { MusicManager.SetMusic(MusicManager.IsPlayingAllowed); } }
public partial class ObjectActivationLevel03 { void MusicFix() { MusicManager.SetMusic(MusicManager.IsPlayingAllowed); } }
public partial class ObjectActivationLevel04 { void MusicFix() { MusicManager.SetMusic(MusicManager.IsPlayingAllowed); } }
public partial class ObjectActivationRotatingMenu { void MusicFix() { MusicManager.SetMusic(MusicManager.IsPlayingAllowed); } }
public partial class ObjectActivationChallengeLevel { void MusicFix() { MusicManager.SetMusic(MusicManager.IsPlayingAllowed); } }
public partial class ObjectActivationPractice { void MusicFix() { MusicManager.SetMusic(MusicManager.IsPlayingAllowed); } }
