/*
 * Maps one row of a trade-detail table to a LINQ to SQL entity. Each private field backs one
 * public property whose Column attribute names that field as its storage and gives its SQL type;
 * FlowNo is also marked as the primary key. Every setter follows the same sequence: it does
 * nothing if the new value equals the old one, otherwise it raises PropertyChanging through
 * SendPropertyChanging, stores the value, then raises PropertyChanged with the property name. Both
 * events are optional; with no subscribers the setters only store the value.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Linq.SqlClient;

namespace MimeMex.ReceiveTradeTask.Sqlce
{
    /// <summary>
    /// Table has no Name, so the class maps to a table named after it, Details. No associations are
    /// declared, so each instance is a single flat row with no links to other entities.
    /// </summary>
    [Table]
    public class Details : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name serves every PropertyChanging
        /// notification, so no allocation happens per set. Handlers learn which object is changing
        /// but not which property; only PropertyChanged carries the name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// After construction the backing fields hold their defaults: strings null, numbers zero
        /// and DateTime values DateTime.MinValue. They are filled either through the setters or by
        /// LINQ to SQL writing straight into the Storage field when it loads a row, which bypasses
        /// the setters and their events.
        /// </summary>
        private string _FlowNo;

		private string _IPPoint;

		private int _ScaleNo;

		private string _ScaleType;

		private int _TicketNo;
		
		private int _SubNo;

		private System.DateTime _TradeTime;

		private int _PluNo;

		private string _PluName;

		private string _ArticleNo;

		/// <summary>
		/// _OldPrice, _UnitPrice and _TotalPrice are doubles mapped to Float, so prices are binary
		/// floating point values rather than exact decimal amounts.
		/// </summary>
		private double _OldPrice;

		private double _UnitPrice;

		private int _Quantity;

		private double _Weight;

		private double _TotalPrice;

		private int _Payment;

		private int _Discount;

		private double _GrossWeight;

		private int _OperatorNo;

		private int _PaperType;

		private int _PluType;
		
		private int _SellType;

		private int _StoreType;

		private string _SubShopNo;
		
		private double _Tare;

		private int _TareType;

		private int _PriceFlag;

		private string _StorageNo;

        /// <summary>
        /// _PrintTime, like every DateTime backing field, starts at DateTime.MinValue (year 1). The
        /// SQL datetime type starts in 1753, so a row whose date was never set does not fit its NOT
        /// NULL DateTime column.
        /// </summary>
        private System.DateTime _PrintTime;
		
		private System.DateTime _DateBak1;

		private System.DateTime _DateBak2;

		private System.DateTime _DateBak3;

		private double _NumberBak1;

		private double _NumberBak2;

		private double _NumberBak3;

		private string _StringBak1;

		private string _StringBak2;

		private string _StringBak3;

        /// <summary>
        /// _BatchID, _TraceCode and _DeptNo back the only columns mapped without NOT NULL, so these
        /// three may remain null when a row is saved.
        /// </summary>
        private string _BatchID;

        private string _TraceCode;

        private string _DeptNo;

        /// <summary>
        /// Sets nothing, so no events fire during construction. The ten NOT NULL string columns
        /// (FlowNo, IPPoint, ScaleType, PluName, ArticleNo, SubShopNo, StorageNo and StringBak1 to
        /// 3) start as null and must be assigned before the row is inserted.
        /// </summary>
        public Details()
        {
        }

        /// <summary>
        /// FlowNo is the sole primary key, so the change tracker treats it as the row's identity:
        /// within one context, rows loaded with the same FlowNo resolve to the same object. Its
        /// NVarChar(100) type caps the key length.
        /// </summary>
        [Column(Storage = "_FlowNo", DbType = "NVarChar(100) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string FlowNo
        {
            get
            {
                return this._FlowNo;
            }
            set
            {
                // For strings, != compares contents rather than references, so assigning an equal
                // string built elsewhere raises no events. Null compared with a non-null value
                // counts as a change.
                if ((this._FlowNo != value))
                {
                    // Must come before the assignment. Swapping it with the next line would let
                    // listeners see the new FlowNo before they are told it is about to change, so
                    // a tracker would capture the new value as the original.
                    this.SendPropertyChanging();
                    this._FlowNo = value;
                    // The string must match the property name exactly, because binding listeners
                    // look the property up by this name. A misspelling would leave bound views
                    // showing the stale value with no error.
                    this.SendPropertyChanged("FlowNo");
                }
            }
        }

        /// <summary>
        /// The setters check neither length nor null. The NVarChar(100) limit and the NOT NULL rule
        /// are applied only outside this class, when the row reaches the database.
        /// </summary>
        [Column(Storage = "_IPPoint", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string IPPoint
        {
            get
            {
                return this._IPPoint;
            }
            set
            {
                if ((this._IPPoint != value))
                {
                    this.SendPropertyChanging();
                    this._IPPoint = value;
                    this.SendPropertyChanged("IPPoint");
                }
            }
        }

        /// <summary>
        /// A non-nullable int on an Int NOT NULL column always has a value. A ScaleNo that was
        /// never set is saved as 0 and cannot be told apart from a real 0.
        /// </summary>
        [Column(Storage = "_ScaleNo", DbType = "Int NOT NULL")]
        public int ScaleNo
        {
            get
            {
                return this._ScaleNo;
            }
            set
            {
                // Integers compare exactly, so assigning the current value again, for example 5
                // over 5, raises neither event and leaves the entity unmarked as modified.
                if ((this._ScaleNo != value))
                {
                    this.SendPropertyChanging();
                    this._ScaleNo = value;
                    this.SendPropertyChanged("ScaleNo");
                }
            }
        }

        /// <summary>
        /// ScaleType is the narrowest text column, at NVarChar(50) instead of the 100 used by the
        /// other required strings.
        /// </summary>
        [Column(Storage = "_ScaleType", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string ScaleType
        {
            get
            {
                return this._ScaleType;
            }
            set
            {
                if ((this._ScaleType != value))
                {
                    this.SendPropertyChanging();
                    this._ScaleType = value;
                    this.SendPropertyChanged("ScaleType");
                }
            }
        }

        /// <summary>
        /// TicketNo and SubNo are plain columns outside the key, so this mapping does not stop two
        /// rows from sharing the same ticket and sub number.
        /// </summary>
        [Column(Storage = "_TicketNo", DbType = "Int NOT NULL")]
        public int TicketNo
        {
            get
            {
                return this._TicketNo;
            }
            set
            {
                if ((this._TicketNo != value))
                {
                    this.SendPropertyChanging();
                    this._TicketNo = value;
                    this.SendPropertyChanged("TicketNo");
                }
            }
        }

        [Column(Storage = "_SubNo", DbType = "Int NOT NULL")]
        public int SubNo
        {
            get
            {
                return this._SubNo;
            }
            set
            {
                if ((this._SubNo != value))
                {
                    this.SendPropertyChanging();
                    this._SubNo = value;
                    this.SendPropertyChanged("SubNo");
                }
            }
        }

        /// <summary>
        /// DateTime != compares ticks only and ignores Kind. Assigning a value with the same tick
        /// count but a different Kind, such as Utc over Local, raises no event and keeps the old
        /// Kind.
        /// </summary>
        [Column(Storage = "_TradeTime", DbType = "DateTime NOT NULL")]
        public System.DateTime TradeTime
        {
            get
            {
                return this._TradeTime;
            }
            set
            {
                if ((this._TradeTime != value))
                {
                    this.SendPropertyChanging();
                    this._TradeTime = value;
                    this.SendPropertyChanged("TradeTime");
                }
            }
        }

        [Column(Storage = "_PluNo", DbType = "Int NOT NULL")]
        public int PluNo
        {
            get
            {
                return this._PluNo;
            }
            set
            {
                if ((this._PluNo != value))
                {
                    this.SendPropertyChanging();
                    this._PluNo = value;
                    this.SendPropertyChanged("PluNo");
                }
            }
        }

        [Column(Storage = "_PluName", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string PluName
        {
            get
            {
                return this._PluName;
            }
            set
            {
                if ((this._PluName != value))
                {
                    this.SendPropertyChanging();
                    this._PluName = value;
                    this.SendPropertyChanged("PluName");
                }
            }
        }

        [Column(Storage = "_ArticleNo", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string ArticleNo
        {
            get
            {
                return this._ArticleNo;
            }
            set
            {
                if ((this._ArticleNo != value))
                {
                    this.SendPropertyChanging();
                    this._ArticleNo = value;
                    this.SendPropertyChanged("ArticleNo");
                }
            }
        }

        /// <summary>
        /// OldPrice is stored independently of UnitPrice; no setter copies one into the other.
        /// </summary>
        [Column(Storage = "_OldPrice", DbType = "Float NOT NULL")]
        public double OldPrice
        {
            get
            {
                return this._OldPrice;
            }
            set
            {
                // Doubles compare exactly. 0.1 + 0.2 yields 0.30000000000000004, so storing that
                // over 0.3 counts as a change. NaN never equals itself, so assigning NaN raises
                // both events every time, even when the field already holds NaN.
                if ((this._OldPrice != value))
                {
                    this.SendPropertyChanging();
                    this._OldPrice = value;
                    this.SendPropertyChanged("OldPrice");
                }
            }
        }

        [Column(Storage = "_UnitPrice", DbType = "Float NOT NULL")]
        public double UnitPrice
        {
            get
            {
                return this._UnitPrice;
            }
            set
            {
                if ((this._UnitPrice != value))
                {
                    this.SendPropertyChanging();
                    this._UnitPrice = value;
                    this.SendPropertyChanged("UnitPrice");
                }
            }
        }

        [Column(Storage = "_Quantity", DbType = "Int NOT NULL")]
        public int Quantity
        {
            get
            {
                return this._Quantity;
            }
            set
            {
                if ((this._Quantity != value))
                {
                    this.SendPropertyChanging();
                    this._Quantity = value;
                    this.SendPropertyChanged("Quantity");
                }
            }
        }

        [Column(Storage = "_Weight", DbType = "Float NOT NULL")]
        public double Weight
        {
            get
            {
                return this._Weight;
            }
            set
            {
                if ((this._Weight != value))
                {
                    this.SendPropertyChanging();
                    this._Weight = value;
                    this.SendPropertyChanged("Weight");
                }
            }
        }

        /// <summary>
        /// TotalPrice is stored as given. Nothing in this class derives it from UnitPrice, Quantity
        /// or Weight, so the stored values can disagree unless callers keep them in step.
        /// </summary>
        [Column(Storage = "_TotalPrice", DbType = "Float NOT NULL")]
        public double TotalPrice
        {
            get
            {
                return this._TotalPrice;
            }
            set
            {
                if ((this._TotalPrice != value))
                {
                    this.SendPropertyChanging();
                    this._TotalPrice = value;
                    this.SendPropertyChanged("TotalPrice");
                }
            }
        }

        [Column(Storage = "_Payment", DbType = "Int NOT NULL")]
        public int Payment
        {
            get
            {
                return this._Payment;
            }
            set
            {
                if ((this._Payment != value))
                {
                    this.SendPropertyChanging();
                    this._Payment = value;
                    this.SendPropertyChanged("Payment");
                }
            }
        }

        /// <summary>
        /// Discount is an Int column, while the price columns are Float.
        /// </summary>
        [Column(Storage = "_Discount", DbType = "Int NOT NULL")]
        public int Discount
        {
            get
            {
                return this._Discount;
            }
            set
            {
                if ((this._Discount != value))
                {
                    this.SendPropertyChanging();
                    this._Discount = value;
                    this.SendPropertyChanged("Discount");
                }
            }
        }

        /// <summary>
        /// GrossWeight, Weight and Tare are independent columns; no setter computes one from the
        /// others.
        /// </summary>
        [Column(Storage = "_GrossWeight", DbType = "Float NOT NULL")]
        public double GrossWeight
        {
            get
            {
                return this._GrossWeight;
            }
            set
            {
                if ((this._GrossWeight != value))
                {
                    this.SendPropertyChanging();
                    this._GrossWeight = value;
                    this.SendPropertyChanged("GrossWeight");
                }
            }
        }

        [Column(Storage = "_OperatorNo", DbType = "Int NOT NULL")]
        public int OperatorNo
        {
            get
            {
                return this._OperatorNo;
            }
            set
            {
                if ((this._OperatorNo != value))
                {
                    this.SendPropertyChanging();
                    this._OperatorNo = value;
                    this.SendPropertyChanged("OperatorNo");
                }
            }
        }

        /// <summary>
        /// PaperType, PluType, SellType, StoreType, TareType and PriceFlag are plain ints with no
        /// enum or range check here, so any int value is accepted and saved.
        /// </summary>
        [Column(Storage = "_PaperType", DbType = "Int NOT NULL")]
        public int PaperType
        {
            get
            {
                return this._PaperType;
            }
            set
            {
                if ((this._PaperType != value))
                {
                    this.SendPropertyChanging();
                    this._PaperType = value;
                    this.SendPropertyChanged("PaperType");
                }
            }
        }

        [Column(Storage = "_PluType", DbType = "Int NOT NULL")]
        public int PluType
        {
            get
            {
                return this._PluType;
            }
            set
            {
                if ((this._PluType != value))
                {
                    this.SendPropertyChanging();
                    this._PluType = value;
                    this.SendPropertyChanged("PluType");
                }
            }
        }

        [Column(Storage = "_SellType", DbType = "Int NOT NULL")]
        public int SellType
        {
            get
            {
                return this._SellType;
            }
            set
            {
                if ((this._SellType != value))
                {
                    this.SendPropertyChanging();
                    this._SellType = value;
                    this.SendPropertyChanged("SellType");
                }
            }
        }

        [Column(Storage = "_StoreType", DbType = "Int NOT NULL")]
        public int StoreType
        {
            get
            {
                return this._StoreType;
            }
            set
            {
                if ((this._StoreType != value))
                {
                    this.SendPropertyChanging();
                    this._StoreType = value;
                    this.SendPropertyChanged("StoreType");
                }
            }
        }

        /// <summary>
        /// SubShopNo is a required NVarChar(100) string, like StorageNo below, and starts as null.
        /// </summary>
        [Column(Storage = "_SubShopNo", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string SubShopNo
        {
            get
            {
                return this._SubShopNo;
            }
            set
            {
                if ((this._SubShopNo != value))
                {
                    this.SendPropertyChanging();
                    this._SubShopNo = value;
                    this.SendPropertyChanged("SubShopNo");
                }
            }
        }

        [Column(Storage = "_Tare", DbType = "Float NOT NULL")]
        public double Tare
        {
            get
            {
                return this._Tare;
            }
            set
            {
                if ((this._Tare != value))
                {
                    this.SendPropertyChanging();
                    this._Tare = value;
                    this.SendPropertyChanged("Tare");
                }
            }
        }

        [Column(Storage = "_TareType", DbType = "Int NOT NULL")]
        public int TareType
        {
            get
            {
                return this._TareType;
            }
            set
            {
                if ((this._TareType != value))
                {
                    this.SendPropertyChanging();
                    this._TareType = value;
                    this.SendPropertyChanged("TareType");
                }
            }
        }

        [Column(Storage = "_PriceFlag", DbType = "Int NOT NULL")]
        public int PriceFlag
        {
            get
            {
                return this._PriceFlag;
            }
            set
            {
                if ((this._PriceFlag != value))
                {
                    this.SendPropertyChanging();
                    this._PriceFlag = value;
                    this.SendPropertyChanged("PriceFlag");
                }
            }
        }

        [Column(Storage = "_StorageNo", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string StorageNo
        {
            get
            {
                return this._StorageNo;
            }
            set
            {
                if ((this._StorageNo != value))
                {
                    this.SendPropertyChanging();
                    this._StorageNo = value;
                    this.SendPropertyChanged("StorageNo");
                }
            }
        }

        /// <summary>
        /// PrintTime is a separate required DateTime. This class neither orders it against
        /// TradeTime nor derives one from the other.
        /// </summary>
        [Column(Storage = "_PrintTime", DbType = "DateTime NOT NULL")]
        public System.DateTime PrintTime
        {
            get
            {
                return this._PrintTime;
            }
            set
            {
                if ((this._PrintTime != value))
                {
                    this.SendPropertyChanging();
                    this._PrintTime = value;
                    this.SendPropertyChanged("PrintTime");
                }
            }
        }

        /// <summary>
        /// Three DateBak, three NumberBak and three StringBak columns share this mapping pattern,
        /// all NOT NULL. Even unused ones need an insertable value: a date within the SQL datetime
        /// range, a number, or a non-null string.
        /// </summary>
        [Column(Storage = "_DateBak1", DbType = "DateTime NOT NULL")]
        public System.DateTime DateBak1
        {
            get
            {
                return this._DateBak1;
            }
            set
            {
                if ((this._DateBak1 != value))
                {
                    this.SendPropertyChanging();
                    this._DateBak1 = value;
                    this.SendPropertyChanged("DateBak1");
                }
            }
        }

        [Column(Storage = "_DateBak2", DbType = "DateTime NOT NULL")]
        public System.DateTime DateBak2
        {
            get
            {
                return this._DateBak2;
            }
            set
            {
                if ((this._DateBak2 != value))
                {
                    this.SendPropertyChanging();
                    this._DateBak2 = value;
                    this.SendPropertyChanged("DateBak2");
                }
            }
        }

        [Column(Storage = "_DateBak3", DbType = "DateTime NOT NULL")]
        public System.DateTime DateBak3
        {
            get
            {
                return this._DateBak3;
            }
            set
            {
                if ((this._DateBak3 != value))
                {
                    this.SendPropertyChanging();
                    this._DateBak3 = value;
                    this.SendPropertyChanged("DateBak3");
                }
            }
        }

        /// <summary>
        /// NumberBak1 to NumberBak3 are doubles on Float columns, so the exact-comparison and NaN
        /// behaviour of the price setters applies to them as well.
        /// </summary>
        [Column(Storage = "_NumberBak1", DbType = "Float NOT NULL")]
        public double NumberBak1
        {
            get
            {
                return this._NumberBak1;
            }
            set
            {
                if ((this._NumberBak1 != value))
                {
                    this.SendPropertyChanging();
                    this._NumberBak1 = value;
                    this.SendPropertyChanged("NumberBak1");
                }
            }
        }

        [Column(Storage = "_NumberBak2", DbType = "Float NOT NULL")]
        public double NumberBak2
        {
            get
            {
                return this._NumberBak2;
            }
            set
            {
                if ((this._NumberBak2 != value))
                {
                    this.SendPropertyChanging();
                    this._NumberBak2 = value;
                    this.SendPropertyChanged("NumberBak2");
                }
            }
        }

        [Column(Storage = "_NumberBak3", DbType = "Float NOT NULL")]
        public double NumberBak3
        {
            get
            {
                return this._NumberBak3;
            }
            set
            {
                if ((this._NumberBak3 != value))
                {
                    this.SendPropertyChanging();
                    this._NumberBak3 = value;
                    this.SendPropertyChanged("NumberBak3");
                }
            }
        }

        /// <summary>
        /// NVarChar(1024) makes StringBak1 to StringBak3 the widest text columns in the table.
        /// </summary>
        [Column(Storage = "_StringBak1", DbType = "NVarChar(1024) NOT NULL", CanBeNull = false)]
        public string StringBak1
        {
            get
            {
                return this._StringBak1;
            }
            set
            {
                if ((this._StringBak1 != value))
                {
                    this.SendPropertyChanging();
                    this._StringBak1 = value;
                    this.SendPropertyChanged("StringBak1");
                }
            }
        }

        [Column(Storage = "_StringBak2", DbType = "NVarChar(1024) NOT NULL", CanBeNull = false)]
        public string StringBak2
        {
            get
            {
                return this._StringBak2;
            }
            set
            {
                if ((this._StringBak2 != value))
                {
                    this.SendPropertyChanging();
                    this._StringBak2 = value;
                    this.SendPropertyChanged("StringBak2");
                }
            }
        }

        [Column(Storage = "_StringBak3", DbType = "NVarChar(1024) NOT NULL", CanBeNull = false)]
        public string StringBak3
        {
            get
            {
                return this._StringBak3;
            }
            set
            {
                if ((this._StringBak3 != value))
                {
                    this.SendPropertyChanging();
                    this._StringBak3 = value;
                    this.SendPropertyChanged("StringBak3");
                }
            }
        }
	
		
		/// <summary>
		/// Unlike the columns above, BatchID omits NOT NULL and leaves CanBeNull at its default of
		/// true, so null is a valid stored value.
		/// </summary>
		[Column(Storage="_BatchID", DbType="NVarChar(255)")]
		public string BatchID
		{
			get
			{
				return this._BatchID;
			}
			set
			{
				// The != check treats null against null as no change. Setting null over an
				// existing value raises both events; setting null again afterwards raises nothing.
				if ((this._BatchID != value))
				{
					this.SendPropertyChanging();
					this._BatchID = value;
					this.SendPropertyChanged("BatchID");
				}
			}
		}

		/// <summary>
		/// TraceCode has the same nullable NVarChar(255) mapping as BatchID.
		/// </summary>
		[Column(Storage="_TraceCode", DbType="NVarChar(255)")]
		public string TraceCode
		{
			get
			{
				return this._TraceCode;
			}
			set
			{
				if ((this._TraceCode != value))
				{
					this.SendPropertyChanging();
					this._TraceCode = value;
					this.SendPropertyChanged("TraceCode");
				}
			}
		}

        /// <summary>
        /// DeptNo is the third nullable NVarChar(255) column, mapped like BatchID and TraceCode.
        /// </summary>
        [Column(Storage = "_DeptNo", DbType = "NVarChar(255)")]
        public string DeptNo
        {
            get
            {
                return this._DeptNo;
            }
            set
            {
                if ((this._DeptNo != value))
                {
                    this.SendPropertyChanging();
                    this._DeptNo = value;
                    this.SendPropertyChanged("DeptNo");
                }
            }
        }

        /// <summary>
        /// A DataContext tracking this entity can listen here to learn that the entity is about to
        /// be modified, before any field is written.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Carries the property name, so bindings can refresh only the affected value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checks for subscribers before invoking, so a set on an object with no listeners raises
        /// nothing. Because the method is virtual, an override that skips this body silences the
        /// changing event for every property at once.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Allocates new arguments per call, unlike the changing side, because each notification
        /// names its own property. Every setter calls it only after the backing field already holds
        /// the new value.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
