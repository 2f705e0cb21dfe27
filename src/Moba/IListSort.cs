/*
 * Sorts a list in place by one or more public fields, read through reflection, with a direction
 * flag for each field. Sort runs an insertion sort that calls Compare on neighbouring items;
 * Compare looks up the named fields on T and tries them in order, and the first that differs
 * decides. CompareOne reads a field's value from both items and compares it according to the
 * field's type.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Moba
{
    /// <summary>
    /// Items are compared by public field, not by property, since lookups go through GetField.
    /// </summary>
    public class IListSort<T>
    {
        //排序属性
        private string[] _propertyName;
        //排序类型
        private bool[] _sortBy;
        //排序对象
        private IList<T> _list;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="list">排序对象</param>
        /// <param name="propertyName">排序属性</param>
        /// <param name="sortBy">排序类型</param>
        public IListSort(IList<T> list, string[] propertyName, bool[] sortBy)
        {
            // The caller's list object is kept, and Sort reorders that same list.
            this._list = list;
            this._propertyName = propertyName;
            this._sortBy = sortBy;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="list">排序对象</param>
        /// <param name="propertyName">排序属性</param>
        public IListSort(IList<T> list, string[] propertyName)
        {
            this._list = list;
            this._propertyName = propertyName;
            // The flags array is sized to match the property names, so each name has a direction.
            this._sortBy = new bool[this._propertyName.Length];
            //默认为true
            for (int i = 0; i < this._propertyName.Length; i++)
            {
                this._sortBy[i] = true;
            }
        }

        /// <summary>
        /// 排序对象
        /// </summary>
        public IList<T> List
        {
            get { return _list; }
            set { _list = value; }
        }

        /// <summary>
        /// 排序属性
        /// </summary>
        public string[] PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }

        /// <summary>
        /// 排序类型
        /// </summary>
        public bool[] SortBy
        {
            get { return _sortBy; }
            set { _sortBy = value; }
        }

        /// <summary>
        /// 排序
        /// </summary>
        /// <returns></returns>
        public IList<T> Sort()
        {
            // An empty list returns at once; with one item the loop never runs. In both cases
            // Compare is never called, so bad field names do not throw.
            if (this._list.Count == 0)
            {
                return this._list;
            }
            //采用直接插入算法排序
            for (int i = 1; i < this._list.Count; i++)
            {
                //当前排序对象
                T objectToCompare = this._list[i];
                //与当前对象比较的下标
                int j = i;

                //循环比较
                while ((j > 0) && Compare(this._list[j - 1], objectToCompare) < 0)
                {
                    //交换
                    this._list[j] = this._list[j - 1];
                    j--;
                }

                //重新分配给排序对象
                this._list[j] = objectToCompare;
            }

            return this._list;
        }

        /// <summary>
        /// 排序算法
        /// </summary>
        /// <param name="x">排序对象</param>
        /// <param name="y">排序对象</param>
        /// <returns></returns>
        private int Compare(T x, T y)
        {
            int i = 0;
            //检测排序属性是否为空
            for (i = 0; i < this._propertyName.Length; i++)
            {
                // Checked on every comparison, so an empty name throws on the first Compare rather
                // than in the constructor.
                if (string.IsNullOrEmpty(this._propertyName[i]))
                {
                    throw new System.ArgumentNullException(Localization.Get("Text_IListSort_1"));
                }
            }

            //通过反射检测是否拥有排序属性
            FieldInfo[] property = new FieldInfo[this._propertyName.Length];
            for (i = 0; i < this._propertyName.Length; i++)
            {
                // A name with no matching public field on T also throws, again on the first
                // comparison.
                property[i] = typeof(T).GetField(this._propertyName[i]);
                if (null == property[i])
                {
                    throw new System.ArgumentNullException(Localization.Get("Text_IListSort_2"));
                }
            }

            int returnValue = 0;
            // _sortBy must have at least as many entries as _propertyName, as it is indexed by the
            // same i.
            for (i = 0; i < this._propertyName.Length; i++)
            {
                returnValue = CompareOne(x, y, property[i], this._sortBy[i]);
                if (0 != returnValue)
                {
                    // The first field that differs settles the order; later fields only break
                    // ties.
                    return returnValue;
                }
            }

            return returnValue;
        }

        private int CompareOne(T x, T y, FieldInfo property, bool sortBy)
        {
            // Chosen by the field type's full name; a name that no case lists reaches default.
            switch (property.FieldType.ToString())
            {
                case "System.UInt32":
                case "System.UInt16":
                case "System.byte":
                case "System.Int32":
                case "System.Byte":
                    {
                        int value1 = 0, value2 = 0;
                        //检测属性值是否null
                        if (null != property.GetValue(x))
                        {
                            // Integer fields are widened to int before comparing; a uint field
                            // above int.MaxValue makes Convert.ToInt32 throw OverflowException.
                            value1 = System.Convert.ToInt32(property.GetValue(x));
                        }
                        if (null != property.GetValue(y))
                        {
                            value2 = System.Convert.ToInt32(property.GetValue(y));
                        }

                        //比较属性值
                        if (sortBy)
                        {
                            // The true flag reverses the operands, which the insertion loop turns
                            // into ascending order.
                            return value2.CompareTo(value1);
                        }
                        else
                        {
                            return value1.CompareTo(value2);
                        }
                    }
                case "System.Double":
                    {
                        double value1 = 0, value2 = 0;
                        //检测属性值是否null
                        if (null != property.GetValue(x))
                        {
                            value1 = System.Convert.ToDouble(property.GetValue(x));
                        }
                        if (null != property.GetValue(y))
                        {
                            value2 = System.Convert.ToDouble(property.GetValue(y));
                        }
                        //比较属性值
                        if (sortBy)
                        {
                            return value2.CompareTo(value1);
                        }
                        else
                        {
                            return value1.CompareTo(value2);
                        }
                    }
                case "System.String":
                    {
                        // A null string counts as empty, so it sorts with empty strings; CompareTo
                        // here is culture-sensitive.
                        string value1 = string.Empty, value2 = string.Empty;
                        //检测属性值是否null
                        if (null != property.GetValue(x))
                        {
                            value1 = property.GetValue(x).ToString();
                        }
                        if (null != property.GetValue(y))
                        {
                            value2 = property.GetValue(y).ToString();
                        }
                        //比较属性值
                        if (sortBy)
                        {
                            return value2.CompareTo(value1);
                        }
                        else
                        {
                            return value1.CompareTo(value2);
                        }
                    }
                case "System.DateTime":
                    {
                        // A null DateTime field would compare as the current time.
                        System.DateTime value1 = System.DateTime.Now;
                        System.DateTime value2 = System.DateTime.Now;
                        //检测属性值是否null
                        if (null != property.GetValue(x))
                        {
                            value1 = System.Convert.ToDateTime(property.GetValue(x));
                        }
                        if (null != property.GetValue(y))
                        {
                            value2 = System.Convert.ToDateTime(property.GetValue(y));
                        }

                        //比较属性值
                        if (sortBy)
                        {
                            return value2.CompareTo(value1);
                        }
                        else
                        {
                            return value1.CompareTo(value2);
                        }
                    }
                default:
                    break;
            }
            // Field types outside the listed cases always compare equal, leaving the order to the
            // next field.
            return 0;
        }
    }
}
