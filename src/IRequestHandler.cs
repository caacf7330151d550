namespace BitMeter2
{
	using System.Windows.Forms;

	/// <summary>
	/// A request handler translates a client 'request' into a textual 'response'
	/// </summary>
	public interface IRequestHandler
	{
		/// <summary>
		/// Receives the decoded request text, and returns text to send back.
		/// </summary>
		string process(string request);
	}
}
