/*
 * Lazily creates one FrameworkAccessor with an empty uri and returns that same instance on every
 * later call.
 */
namespace variant_pp
{
	public class SingletonFrameworkAccessorFactory
	{
		private static variant_interface.IFrameworkAccessor instance_ = null;
		
		public static variant_interface.IFrameworkAccessor getFrameworkAccessor()
		{
			if (instance_ == null)
			{
				instance_ = new FrameworkAccessor("");
			}
			return instance_;
		}
		
		/// <summary>
		/// The private constructor leaves the static method as the only entry point.
		/// </summary>
		private SingletonFrameworkAccessorFactory()
		{
		}
	}
}
