/// <summary>
/// Hides the ideas window by clearing NewProjectView's visibility flag directly.
/// </summary>
public static class ADSUi {
	public static void ForceCloseNewProjectView() {
		ViewModel.UI.NewProjectView.IsVisible = false;
	}
}
