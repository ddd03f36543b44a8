/// <summary>
/// The state of each loader slot in MainApp.loadersStatus; NotStarted is the zeroed start.
/// </summary>
public enum EstadosLoader {
	NotStarted,
	Loading,
	DonwLoading,
	Active
}
