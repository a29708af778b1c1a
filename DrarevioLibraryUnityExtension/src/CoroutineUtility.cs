using System.Collections;

namespace Drarevio.Library.UnityExtension
{
    /// <summary>
    /// 异步操作接口
    /// 判断异步操作是否完成，并且可以获取当前进度
    /// </summary>
    public interface IAsyncOperation
    {
        /// <summary>
        /// 是否已完成
        /// </summary>
        bool IsCompleted { get; }

        /// <summary>
        /// 进度
        /// </summary>
        float Progress { get; }
    } //> IAsyncOperation

    /// <summary>
    /// 异步操作类
    /// 可以通用于任何被封装的异步操作
    /// </summary>
    public class CoroutineOperation : IAsyncOperation
    {
        #region [实现接口]
        /// <summary>
        /// 是否异步操作已完成
        /// </summary>
        public bool IsCompleted { get; set; }

        /// <summary>
        /// 当前异步操作进度，范围0～1
        /// </summary>
        public float Progress { get; set; }
        #endregion [实现接口完毕]

        /// <summary>
        /// A new operation starts unfinished at progress 0 until Complete is called.
        /// </summary>
        public CoroutineOperation()
        {
            IsCompleted = false;
            Progress = 0f;
        }

        /// <summary>
        /// 完成操作，将异步操作标记为已完成，且进度设置为1
        /// </summary>
        public void Complete()
        {
            // Complete sets both fields together, so a finished operation always reports progress
            // 1.
            IsCompleted = true;
            Progress = 1f;
        }

        #region [协程]
        /// <summary>
        /// 协程：等待异步操作完成
        /// 将异步操作对象PENDING(挂起)直到该操作完成，之间每帧进行一次检查是否完成
        /// </summary>
        /// <param name="asyncOperation">异步操作对象</param>
        /// <param name="onCompleted">当完成时回调</param>
        /// <returns>协程迭代器</returns>
        public static IEnumerator WaitOperationDoneByFrame(IAsyncOperation asyncOperation, CompleteCallback onCompleted = null)
        {
            // Checked before the first yield, so an operation that is already complete runs the
            // callback in the same step without waiting a frame.
            while (!asyncOperation.IsCompleted)
            {
                yield return CoroutineConstants.WaitFrame;
            }

            // The callback is optional; with null the coroutine just ends once the operation is
            // complete.
            onCompleted?.Invoke();
        }

        /// <summary>
        /// 协程：等待异步操作完成
        /// 将异步操作对象PENDING(挂起)直到该操作完成，之间每FixedUpdate进行一次检查是否完成。
        /// 注意：
        /// 1) FixedUpdate的操作应当确保在FixedUpdate中，否则无论是否Physics模块开启，
        ///    FixedUpdate的频率低于Update时不会及时对程序进行更新
        /// 2) 若程序无Physics模块可忽略。
        /// </summary>
        /// <param name="asyncOperation">异步操作对象</param>
        /// <param name="onCompleted">当完成时回调</param>
        /// <returns>协程迭代器</returns>
        public static IEnumerator WaitOperationDoneByFixedUpdate(IAsyncOperation asyncOperation, CompleteCallback onCompleted = null)
        {
            // Resumes only after physics steps, so when fixed steps run less often than frames,
            // completion is noticed later.
            while (!asyncOperation.IsCompleted)
            {
                yield return CoroutineConstants.WaitFixedUpdate;
            }

            onCompleted?.Invoke();
        }

        public delegate void CompleteCallback();
        #endregion [协程完毕]
    } //> CoroutineOperation
} //> namespace Drarevio.Library.UnityExtension
