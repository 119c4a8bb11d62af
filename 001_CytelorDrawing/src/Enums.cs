using System;

namespace Cytelor.Drawing
{
    /// <summary>
    /// Определяет, как размещается объект, в котором сел док, в области связи, к которой он привязан
    /// </summary>
    public enum ToolDockStyle
    {
        /// <summary>
        /// Не стыкуется
        /// </summary>
        None,
        /// <summary>
        /// Стыкуется к верхней части области
        /// </summary>
        Top,
        /// <summary>
        /// Стыкуется к нижней части области
        /// </summary>
        Bottom,
        /// <summary>
        /// Стыкуется к левой части области
        /// </summary>
        Left,
        /// <summary>
        /// Стыкуется к правой части области
        /// </summary>
        Right,
        /// <summary>
        /// Стыкуется ко всем сторонам области
        /// </summary>
        Fill,
    }

    /// <summary>
    /// Определяет, какие края родительского объекта будут использованы для связи с соответствующими краями дочернего объекта и поддержания того же самого расстояния между ними (для чего необходимо изменить размер этого объекта, если тот будет изменять своё положение).
    /// </summary>
    [Flags]
    public enum ToolAnchorStyles
    {
        /// <summary>
        /// Связь игнорируется
        /// </summary>
        None = 0,
        /// <summary>
        /// Связывается с верхним краем объекта
        /// </summary>
        Top = 1,
        /// <summary>
        /// Связывается с нижним краем объекта
        /// </summary>
        Bottom = 2,
        /// <summary>
        /// Связывается с левым краем объекта
        /// </summary>
        Left = 4,
        /// <summary>
        /// Связывается с правым краем объекта
        /// </summary>
        Right = 8,
    }

    /// <summary>
    /// Тип прямоугольника
    /// </summary>
    [Flags]
    public enum RectangleType
    {
        /// <summary>
        /// Рисовать квадрат
        /// </summary>
        Square = 1,
        /// <summary>
        /// Отрисовывать как размер от центра
        /// </summary>
        FromCenter = 2,
    }
}
