// Stand-in for the standard assets' cross-platform input namespace, which Player and PlayerAttack
// import but don't use: one empty type so that the namespace exists.
namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager { }
}
