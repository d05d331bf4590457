// Stands in for System.Web.DataVisualization (not the real product): Series, Title, Legend, ChartArea and their named collections.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Web.UI.DataVisualization.Charting
{
    /// <summary>
    /// Only Line is defined, with the value 3 it also has in the real enum, which lists many chart
    /// types.
    /// </summary>
    public enum SeriesChartType { Line = 3 }

    public abstract class ChartNamedElement
    {
        public string Name { get; set; }
    }

    /// <summary>Elements by position or by name; markup adds items through the IList side.</summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        public T this[string name]
        {
            get
            {
                foreach (T item in this) if (item.Name == name) return item;
                throw new ArgumentException("A chart element with the name '" + name + "' could not be found in the " + typeof(T).Name + "Collection.");
            }
        }

        protected override void InsertItem(int index, T item)
        {
            foreach (T other in this)
                if (other.Name == item.Name) throw new ArgumentException("A chart element with the name '" + item.Name + "' already exists in the " + typeof(T).Name + "Collection.");
            base.InsertItem(index, item);
        }

        protected T AddNew(T item, string name)
        {
            item.Name = name;
            Add(item);
            return item;
        }
    }

    public class Series : ChartNamedElement
    {
        internal readonly List<KeyValuePair<string, double>> Points = new List<KeyValuePair<string, double>>();
        /// <summary>
        /// Line is the default here, while the real Series defaults to Column.
        /// </summary>
        public Series() { ChartType = SeriesChartType.Line; BorderWidth = 1; }
        public SeriesChartType ChartType { get; set; }
        public int BorderWidth { get; set; }
        public Color Color { get; set; }
        public string XValueMember { get; set; }
        public string YValueMembers { get; set; }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        public Series Add(string name) { return AddNew(new Series(), name); }
    }

    public class Title : ChartNamedElement
    {
        public string Text { get; set; }
    }

    public class TitleCollection : ChartNamedElementCollection<Title>
    {
        public Title Add(string text) { return AddNew(new Title { Text = text }, text); }
    }

    public class Legend : ChartNamedElement
    {
        public Color BorderColor { get; set; }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        public Legend Add(string name) { return AddNew(new Legend(), name); }
    }

    public class ChartArea : ChartNamedElement
    {
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
    }
}
