namespace WindowsApplication1 {
	/// <summary>
	/// An item of the TV guide's highlighter queue (tvGuide.highlighterQueue).
	/// </summary>
	public class highlighterParams {
	}
}
