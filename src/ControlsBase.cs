/// <summary>
/// Base of the device and service controls: a singleton under another name.
/// </summary>
public class ControlsBase<T> : Util.Singleton<T> where T : ControlsBase<T>, new()
{
}
