using System;

using System.Collections.Generic;

using System.Drawing;

using Cytelor.Drawing;

namespace Cytelor.Drawing.GraphicsEditor
{
	/// <summary>
	/// Specificates an object that can contain Tools
	/// </summary>
    public interface IToolsContainer
    {
        /// <summary>
        /// Places the tool at the given location with the given size when adding it.
        /// </summary>
        void Add(Tool t, PointF location, SizeF size);
        void Add(Tool t);
        void Add(IEnumerable<Tool> ts);
        void Remove(Tool t);
        /// <summary>
        /// Removes a set of tools from the collection
        /// </summary>
        /// <param name="ts">The enumerable object that contains tools to remove</param>
        void Remove(IEnumerable<Tool> ts);

        /// <summary>
        /// Occurs when a set of tools were added to the collection of tools in this object 
        /// </summary>
        event EventHandler<ToolEventArgs> ToolsAdded;
        /// <summary>
        /// Occurs when a set of tools were removed from the collection of tools in this object 
        /// </summary>
        event EventHandler<ToolEventArgs> ToolsRemoved;
        /// <summary>
        /// Occurs when some tool in this object was changed
        /// </summary>
        event EventHandler<ToolEventArgs> ToolsChanged;

        bool Contains(Tool t);
        /// <summary>
        /// Определяет, содержит ли данный контейнер экземпляр инструмента, типа, под.типа, производного от, или один из потомков указанного типа
        /// </summary>
        bool Contains<T>() where T : Tool;
        /// <summary>
        /// Matches tools of type T, leaving out those of type exclutingT.
        /// </summary>
        bool Contains<T, exclutingT>() where T : Tool where exclutingT : Tool;
        /// <summary>
        /// Gives the tool's position in the container's order.
        /// </summary>
        int GetToolIndex(Tool t);
        
        /// <summary>
        /// Gets an array of tools that the container contains
        /// </summary>
        /// <returns>An array of tools</returns>
        Tool[] GetTools();
        /// <summary>
        /// Gets an array of tools that the container contains
        /// </summary>
        /// <param name="includingLocked">Determines if locked tools must be included</param>
        /// <returns>An array of tools</returns>
        Tool[] GetTools(bool includingLocked);
        /// <summary>
        /// Gets an array of tools of specified type
        /// </summary>
        /// <returns>An array of tools</returns>
        T[] GetTools<T>() where T : Tool;
        /// <summary>
        /// Returns tools of type T, leaving out those of type exclutingT.
        /// </summary>
        T[] GetTools<T, exclutingT>() where T : Tool where exclutingT : Tool;

        /// <summary>
        /// Lazy counterparts of GetTools, with the same overloads.
        /// </summary>
        IEnumerable<Tool> EnumerateTools();
        IEnumerable<Tool> EnumerateTools(bool includingLocked);
        IEnumerable<T> EnumerateTools<T>() where T : Tool;
        IEnumerable<T> EnumerateTools<T, exclutingT>()
            where T : Tool
            where exclutingT : Tool;

        /// <summary>
        /// Replaces the whole content of the container with the given tools.
        /// </summary>
        void SetTools(IEnumerable<Tool> ts);

        /// <summary>
        /// Hit test at a point on the canvas; the border overloads take a tolerance around each
        /// tool.
        /// </summary>
        Tool GetTool(float x, float y);
        Tool GetTool(PointF location);
        Tool GetTool(float x, float y, float border);
        Tool GetTool(PointF location, float border);

        int ToolsCount { get; }
        /// <summary>
        /// Says whether the container holds any tool, without counting them.
        /// </summary>
        bool HasTools { get; }
    }
}
