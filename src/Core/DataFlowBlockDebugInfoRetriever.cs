/*
 * Walks a TPL Dataflow network from one block and builds a DataFlowDebuggerInfo graph. It reads
 * each block's links through the block's own debugger proxy type, using reflection. It then
 * recurses into each linked block, sharing one dictionary so every block gets exactly one node.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks.Dataflow;
using TPLDataFlowDebuggerVisualizer.Common;

namespace TPLDataFlowDebuggerVisualizer.Core
{
    public static class DataFlowBlockDebugInfoRetriever
    {
        public static DataFlowDebuggerInfo GetDataFlowDebuggerInfo(IDataflowBlock block, Dictionary<IDataflowBlock, DataFlowDebuggerInfo> infos = null)
        {
            infos = infos ?? new Dictionary<IDataflowBlock, DataFlowDebuggerInfo>();
            // The memo stops cycles and shared targets: a block already visited returns its
            // existing node.
            if (infos.TryGetValue(block, out var info))
            {
                return info;
            }
            // The node is stored before recursing, so a link that leads back to this block finds
            // it.
            infos[block] = info = new DataFlowDebuggerInfo { Name = block.ToString() };
            string proxyTypeName = block.GetType().GetCustomAttribute<DebuggerTypeProxyAttribute>()?.ProxyTypeName;
            if (proxyTypeName != null)
            {
                // The proxy type is named as an open generic; it is closed with the block's own
                // type arguments and built around the block.
                object proxy = Activator.CreateInstance(Type.GetType(proxyTypeName).MakeGenericType(block.GetType().GetGenericArguments()), block);
                // Blocks with several links expose LinkedTargets.TargetsForDebugger. Blocks
                // without it yield null, so the single LinkedTarget is tried. OfType then drops
                // null and non-block entries.
                var targets = (IEnumerable<object>)GetProperty(GetProperty(proxy, "LinkedTargets"), "TargetsForDebugger") ?? new[] { GetProperty(proxy, "LinkedTarget") };
                foreach (var target in targets.OfType<IDataflowBlock>())
                {
                    info.LinkedTargets.Add(GetDataFlowDebuggerInfo(target, infos));
                }
            }
            return info;
        }

        private static object GetProperty(object source, string name)
        {
            // Any null along the chain, whether a source or a missing property, yields null
            // instead of throwing.
            return source?.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(source);
        }
    }
}
