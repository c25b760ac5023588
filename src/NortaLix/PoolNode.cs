using UnityEngine;

namespace NortaLix
{
    public delegate void VoidDelegate();
    public delegate void VoidIntDelegate(int value);
    public delegate void VoidIntV3Delegate(int value1, Vector3 value2);

    /// <summary>
    /// StartUp runs once per object; SwitchOn and SwitchOff alternate and may repeat across reuse
    /// from the pool.
    /// </summary>
    public interface PoolNode
    {
        /// <summary>
        /// 启动相关设定（往往和对象池设定有关。
        /// 例如缓存后需从隐藏状态切换为显示，可于此函数中实现。
        /// 注意：无论是否缓存，仅调用一次。
        /// </summary>
        void StartUp();

        /// <summary>
        /// 能量接通时需要进行的设定。
        /// 例如：开启监听器，添加流程序列，启动某图标播放，记录传送点信息。
        /// 该函数与下面的“能量切断时”函数进行交换操作。
        /// </summary>
        /// <param name="list">位置列表，该变量类型为数组，视情况可选。用于添加寻路数据需求。</param>
        void SwitchOn(params Vector3[] list);

        /// <summary>
        /// 能量切断时需要进行的设定。
        /// 例如：关闭监听器，清空流程序列，关闭某图标播放，清空传送点信息。
        /// 该函数与上面的“能量接通时”函数进行交换操作。
        /// </summary>
        void SwitchOff();
    }
}
