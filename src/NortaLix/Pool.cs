namespace NortaLix
{
    /// <summary>
    /// Hands out its nodes in turn. A node switches itself off; the pool never does.
    /// </summary>
    public class Pool
    {
        public PoolNode[] m_NodeArray;
        private int s_NextIndex;

        public void StartUp()
        {
            foreach (PoolNode node in m_NodeArray)
            {
                node.StartUp();
            }
        }

        public void SwitchOnOneNode(params UnityEngine.Vector3[] list)
        {
            if (m_NodeArray == null || m_NodeArray.Length == 0) return;
            m_NodeArray[s_NextIndex].SwitchOn(list);
            s_NextIndex = (s_NextIndex + 1) % m_NodeArray.Length;
        }
    }
}
