/*
 * Marks a program element with the product it belongs to through Product; with no AttributeUsage,
 * any target may carry it once.
 */
using System;

namespace CommunicationLib
{
    /// <summary>
    /// 产品标识符
    /// </summary>
    public class ControllerAttribute : Attribute
    {
        private string m_szProduct;
        /// <summary>
        /// 隶属产品
        /// </summary>
        public string Product
        {
            get { return this.m_szProduct; }
            set { this.m_szProduct = value; }
        }
    }
}
