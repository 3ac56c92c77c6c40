/// <summary>
/// Two app build variants, numbered 0 and 1 explicitly.
/// </summary>
public enum AppType {
	GooglePlay_iOsFree = 0,
	Amazon_iOsFull = 1,
}
