using System.Linq;

namespace Lorrorio.Unity.BuildTools
{
	/// <summary>
	/// Lists the target platforms
	/// </summary>
	public enum TargetPlatform
	{
		/// <summary>
		/// None is zero, the default when no platform is set.
		/// </summary>
		None,		
		iOS,
		tvOS,
		WebPlayer,	
		Windows,	
		OSX,
		Linux,	
		Android,
		Xbox360,	
		XboxOne,	
		PS3,	
		PS4,
		WP8Player,
	}

	/// <summary>
	/// Lists the target platform subtargets per platform
	/// </summary>
	public enum TargetPlatformSubtarget
	{
		/// <summary>
		/// One flat list for every platform; the type itself does not tie a subtarget to a
		/// platform.
		/// </summary>
		None,
		Generic,
		DXT,
		PVRTC,
		ATC,
		ETC,
		ETC2,
		ASTC
	}

	/// <summary>
	/// Lists the build configurations
	/// </summary>
	public enum BuildConfiguration {
		/// <summary>
		/// Debug is zero, so an unset configuration means Debug.
		/// </summary>
		Debug,
		Release,
		Profile
	}

	/// <summary>
	/// Asset bundle package compression type. This packaging type will be used for all uncooked packages of this asset
	/// </summary>
	public enum ConfiguredItemPackageCompressionType
	{		
		/// <summary>
		/// none is zero and is the default. The other values are explicit, so they stay fixed if
		/// members move.
		/// </summary>
		none = 0x00,
		/// <summary>
		/// The LZF compression type
		/// </summary>
		lzf = 0x01,
		/// <summary>
		/// The gzip compression type
		/// </summary>
		gzip = 0x02,
		/// <summary>
		/// The bzip compression type
		/// </summary>
		bzip = 0x03,
	}
    
    
	/// <summary>
	/// Lists properties for loading bundles
	/// </summary>
	public enum AssetBundleCompressionType
	{		
		/// <summary>
		/// Unity format
		/// </summary>
		uncompressed	=	0x00,
		/// <summary>
		/// LZMA
		/// </summary>
		lzma			=	0x01,
		/// <summary>
		/// Unity streaming format
		/// </summary>
		lz4				=	0x02

	}	

	/// <summary>
	/// Describes the store for which the platform is built for.
	/// This information is used after download, as each store has different 
	/// rules for where to download data, i.e.: Canons check where data is stored, 
	/// iOS does not allow saving to Documents folder, etc... It is crucial 
	/// to get this information correctly
	/// </summary>
	public enum StoreId
	{
		/// <summary>
		/// None is zero, so an unset store reads as None.
		/// </summary>
		None,
		Amazon,
		GooglePlay,
		iOS,
		Samsung,
		Steam,
	}

	/// <summary>
	/// The configured asset packages have different storage IDs that serve as configuration
	/// and can reflect either download locations, or particular behaviours on loading
	/// </summary>
	public enum ConfiguredItemStorageId
	{
		/// <summary>
		/// Places the asset in the Unity packaging folders
		/// </summary>
		project,
		/// <summary>
		/// the resource storage type, for assets included in the build
		/// </summary>
		resource,
		/// <summary>
		/// The streaming assets ID, allows for accessing a local store to easily read the file
		/// </summary>
		streaming,
		/// <summary>
		/// The persistent storeId, allows OS data storage
		/// </summary>
		persistent,
		/// <summary>
		/// The remote store ID, all assets will try to download from a remote web service
		/// </summary>
		remote,
		/// <summary>
		/// The cache.
		/// </summary>
		cache,
		/// <summary>
		/// The anywhere.
		/// </summary>
		anywhere,
		/// <summary>
		/// Cross-platform format. Currently android only. Uses ODR assets.
		/// </summary>
		onDemandResource
	}


	/// <summary>
	/// Describes the service type and implementation to be used depending on the object config
	/// </summary>
	public enum ServiceId
	{
		/// <summary>
		/// AmazonS3Pull is zero and there is no none member, so a default ServiceId is
		/// AmazonS3Pull.
		/// </summary>
		AmazonS3Pull,
		LorrorioGameGateway,
		LorrorioGameKillswitch,
		SVN,
		PlayFab
	}

	/// <summary>
	/// Describes the identifications of configured items. 
	/// </summary>
	public enum ConfiguredItem
	{
		/// <summary>
		/// app is zero and none comes last (7), so a default ConfiguredItem is app, not none.
		/// </summary>
		app,
		bundle,
		configuration,
		data,
		media,
		server,
		asset,
		none
	}
}
