using System;
using System.Drawing;

namespace Cytelor.Drawing.GraphicsEditor
{
    /// <summary>
    /// Определяет тип кисти рисования
    /// </summary>
    public enum BrushType
    {
        /// <summary>
        /// Сплошной цвет
        /// </summary>
        Solid,
        /// <summary>
        /// Градиентная заливка
        /// </summary>
        Gradient,
        /// <summary>
        /// Заливка стилем
        /// </summary>
        Hatch,
        /// <summary>
        /// Заливка рисунком
        /// </summary>
        Texture,
    }

    /// <summary>
    /// Специфицирует угол линейного градиента
    /// </summary>
    public enum LinearGradientAngle
    {
        /// <summary>
        /// Обратная диагональ
        /// </summary>
        BackwardDiagonal,
        /// <summary>
        /// Прямая диагональ
        /// </summary>
        ForwardDiagonal,
        /// <summary>
        /// Горизонталь
        /// </summary>
        Horizontal,
        /// <summary>
        /// Вертикаль
        /// </summary>
        Vertical,
    }

    /// <summary>
    /// Направление эффекта градиентной прозрачности
    /// </summary>
    public enum TransparencyEffectDirection
    {
        /// <summary>
        /// Снизу вверх
        /// </summary>
        BottomToTop, 
        /// <summary>
        /// От нижнего левого угла к верхнему правому
        /// </summary>
        BottomLeftToTopRight,
        /// <summary>
        /// От нижнего правого угла к верхнему левому
        /// </summary>
        BottomRightToTopLeft,
        /// <summary>
        /// Слева направо
        /// </summary>
        LeftToRight,
        /// <summary>
        /// Справа налево
        /// </summary>
        RightToLeft,
        /// <summary>
        /// Сверху вниз
        /// </summary>
        TopToBottom,
        /// <summary>
        /// От верхнего левого угла к нижнего правому
        /// </summary>
        TopLeftToBottomRight,
        /// <summary>
        /// От верхнего правого угла к нижнему левому
        /// </summary>
        TopRightToBottomLeft
    }

    /// <summary>
    /// Специфицирует выравнивание по горизонтали и по вертикали
    /// </summary>
    public enum ContentAlignment
    {
        /// <summary>
        /// The order here differs from System.Drawing.ContentAlignment, so values must be mapped by
        /// name, not cast.
        /// </summary>
        BottomCenter,
        BottomLeft,
        BottomRight,
        MiddleCenter,
        MiddleLeft,
        MiddleRight,
        TopCenter,
        TopLeft,
        TopRight
    }

    /// <summary>
    /// Определяет направление перемещения 
    /// </summary>
    public enum ToolOrderValue
    {
        /// <summary>
        /// ToFront and ToBack go to the ends of the order; ForwardOne and BackOne move one place.
        /// </summary>
        ToFront,
        ToBack,
        ForwardOne,
        BackOne,
    }

    /// <summary>
    /// Определяет расположение относительно центрального элемента
    /// </summary>
    public enum Alignment
    {
        /// <summary>
        /// В точном соответствии по центру
        /// </summary>
        Center,
        /// <summary>
        /// Сверху, то есть по центру верхней грани
        /// </summary>
        Top,
        /// <summary>
        /// Верхний правый угол
        /// </summary>
        TopRight,
        /// <summary>
        /// Правее, то есть по центру правой грани
        /// </summary>
        Right,
        /// <summary>
        /// Нижний правый угол
        /// </summary>
        BottomRight,
        /// <summary>
        /// The remaining members go on clockwise around the center from Top.
        /// </summary>
        Bottom,
        BottomLeft,
        Left,
        TopLeft,
    }

    /// <summary>
    /// Определяет горизонтальное или вертикальное расположение горизонтальной (вертикальной) линейки
    /// </summary>
    public enum RulerAlignment
    {
        /// <summary>
        /// Линейка расположена вертикально и выровнена слева или линейка расположена горизонтально и выровнена сверху
        /// </summary>
        Left,
        /// <summary>
        /// Линейка расположена горизонтально и выровнена сверху или линейка расположена вертикально и выровнена слева
        /// </summary>
        Top,
        /// <summary>
        /// Линейка расположена вертикально и выровнена справа или линейка расположена горизонтально и выровнена снизу
        /// </summary>
        Right,
        /// <summary>
        /// Линейка расположена горизонтально и выровнена снизу или линейка расположена вертикально и выровнена справа
        /// </summary>
        Bottom
    }

    /// <summary>
    /// Определяет служебные клавиши
    /// </summary>
    [Flags]
    public enum ServiceKey
    {
        /// <summary>
        /// Flags, so several modifiers can be combined; None is 0 so that a test for no keys works.
        /// </summary>
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4,
    }

    /// <summary>
    /// Определяет порядок размеров сетки — в ячейках, либо размерами самих ячеек
    /// </summary>
    public enum GridScaleMode
    {
        /// <summary>
        /// По количеству ячеек
        /// </summary>
        ByCellsCount,
        /// <summary>
        /// По размеру ячейки
        /// </summary>
        ByCellsSize
    }

    /// <summary>
    /// Определяет вкладку страницы свойств для рисунка
    /// </summary>
    public enum DrawingPropertiesPage
    {
        /// <summary>
        /// Вкладка параметров рисунка
        /// </summary>
        Drawing,
        /// <summary>
        /// Вкладка информации о рисунке
        /// </summary>
        Information
    }

    /// <summary>
    /// Определяет управляющие клавиши холста
    /// </summary>
    [Flags]
    public enum CanvasKeys
    {
        /// <summary>
        /// Клавиша стрелка вверх
        /// </summary>
        Up = 1,
        /// <summary>
        /// Клавиша стрелка вниз
        /// </summary>
        Down = 2,
        /// <summary>
        /// Клавиша стрелка влево
        /// </summary>
        Left = 4,
        /// <summary>
        /// Клавиша Enter
        /// </summary>
        Enter = 16,
        /// <summary>
        /// Клавиша стрелка вправо
        /// </summary>
        Right = 8,
        /// <summary>
        /// Клавиша Tab
        /// </summary>
        Tab = 32,
        /// <summary>
        /// Клавиша Backspace
        /// </summary>
        Backspace = 64,
        /// <summary>
        /// Клавиша Home
        /// </summary>
        Home = 128,
        /// <summary>
        /// Клавиша End
        /// </summary>
        End = 256
    }
}
