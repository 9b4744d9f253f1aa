/*
 * Declares a two-method lifecycle contract: onResume and onStop.
 */
namespace alsavex
{
	interface ManagableView
	{
		void onResume();
		void onStop();
	}
}
