/// <summary>
/// Static service locator: Initialize stores one implementation for each of nine service interfaces
/// in public static fields that callers read, such as Services.Battle. The fields stay null until
/// Initialize runs, and a later call replaces all of them.
/// </summary>
public class Services {

	public static IStorageService Storage;
	public static ILogService Log;
	public static IViewService View;
	public static INetworkService Network;
	public static IAssetService Asset;
	public static ISongUpdateServices SongUpdate;
	public static IMp3ListenServices Mp3Listen;
	public static IBattleService Battle;
	public static IConfigService Config;
	public static void Initialize (IStorageService storage, ILogService log, IViewService view, INetworkService network,
		IAssetService asset, ISongUpdateServices songUpdate,IMp3ListenServices mp3Listen,IBattleService battleService,IConfigService configService)
	{
		Storage = storage;
		Log = log;
		View = view;
		Network = network;
		Asset = asset;
		SongUpdate = songUpdate;
		Mp3Listen = mp3Listen;
		Battle = battleService;
		Config = configService;
	}
}
