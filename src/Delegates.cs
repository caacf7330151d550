/*
 * Declares delegate signatures for handing listeners two long values, a key, a start signal, an
 * alert sound path with message, or a validity flag with message.
 */
namespace BitMeter2
{
	public delegate void NewDataListener(long dl, long ul);

	public delegate void NewRegKey(string key);

	public delegate void StartCapHandler();

	public delegate void TestAlertDelegate(string soundPath, string msg);

	public delegate void ValidityChangedDelegate(bool isValid, string msg);
}
