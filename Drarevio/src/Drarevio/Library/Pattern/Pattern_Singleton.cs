/*
 * Two lazy singleton base classes: a nested class's static constructor creates T on first access
 * to Instance, and the runtime runs it once per T. SingletonGeneric exposes the instance publicly
 * and keeps it for good. SingletonPrivate shows it only to subclasses, and after its Dispose,
 * Instance stays null because that constructor never runs again.
 */
namespace Drarevio.Library.Pattern
{
	/// <summary>
	/// Singleton generic.
	/// 这种实例化实现类生命周期，类构建后就一直存在，暂无删除接口
	/// 
	/// sample: &lt; init chain&gt;
	/// public class ScoreCalculater : SingletonGeneric&lt;ScoreCalculater&gt;
	/// </summary>
	public abstract class SingletonGeneric<T> where T : class, new()
    {
		protected SingletonGeneric()
		{
		}

		public static T Instance 
		{
			get
			{
				return LazySingleton.sInstance;
			}
		}

	    private class LazySingleton
	    {
	        static LazySingleton()
	        {
				sInstance = new T();
	        }
            
			internal static readonly T sInstance;
	    }

    }


    /// <summary>
    /// 单例私有类，实例化必须写明static，不能继承
	/// 通常作为一个被包含的对象实例化，不提供Instance公有方法访问
    /// </summary>
    public abstract class SingletonPrivate<T> where T : class, new()
    {
        protected SingletonPrivate()
        {

        }

		protected static T Instance 
		{
			get
			{
				return LazySingleton.sInstance;
			}
		}

	    private class LazySingleton
	    {
			internal static T sInstance;

	        static LazySingleton()
	        {
				sInstance = new T();
	        }
	    }

		protected virtual void Dispose()
		{
			LazySingleton.sInstance = null;
		}
    }
}
