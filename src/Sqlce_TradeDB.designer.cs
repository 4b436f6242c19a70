#pragma warning disable 1591

namespace MimeMex.ReceiveTradeTask.Sqlce
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using System.Data.SqlServerCe;

	public partial class TradeContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		// Built on a SqlCeConnection object: the string constructors of DataContext look for a
		// SQL CE provider factory.
		public TradeContext(string connection) : 
				base(new SqlCeConnection(connection), mappingSource)
		{
		}
		
		public System.Data.Linq.Table<Details> Details
		{
			get
			{
				return this.GetTable<Details>();
			}
		}
		
		public System.Data.Linq.Table<NoCashDetails> NoCashDetails
		{
			get
			{
				return this.GetTable<NoCashDetails>();
			}
		}
		
		public System.Data.Linq.Table<Total> Total
		{
			get
			{
				return this.GetTable<Total>();
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class NoCashDetails : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private string _FlowNo;
		
		private string _IPPoint;
		
		private int _ScaleNo;
		
		private string _ScaleType;
		
		private int _TicketNo;
		
		private int _SubNo;
		
		private int _SeqNo;
		
		private System.DateTime _TradeTime;
		
		private string _PayTypeNo;
		
		private double _PayMoney;
		
		private string _CardNo;
		
		private int _Discount;
		
		private int _OperatorNo;
		
		private int _PluType;
		
		private int _PaperType;
		
		private int _Payment;
		
		private double _RemainMoney;
		
		private int _SellType;
		
		private System.DateTime _DateBak1;
		
		private System.DateTime _DateBak2;
		
		private System.DateTime _DateBak3;
		
		private double _NumberBak1;
		
		private double _NumberBak2;
		
		private double _NumberBak3;
		
		private string _StringBak1;
		
		private string _StringBak2;
		
		private string _StringBak3;

		public NoCashDetails()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FlowNo", DbType="NVarChar(100) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string FlowNo
		{
			get
			{
				return this._FlowNo;
			}
			set
			{
				if ((this._FlowNo != value))
				{
					this.SendPropertyChanging();
					this._FlowNo = value;
					this.SendPropertyChanged("FlowNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IPPoint", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScaleNo", DbType="Int NOT NULL")]
		public int ScaleNo
		{
			get
			{
				return this._ScaleNo;
			}
			set
			{
				if ((this._ScaleNo != value))
				{
					this.SendPropertyChanging();
					this._ScaleNo = value;
					this.SendPropertyChanged("ScaleNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScaleType", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TicketNo", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubNo", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeqNo", DbType="Int NOT NULL")]
		public int SeqNo
		{
			get
			{
				return this._SeqNo;
			}
			set
			{
				if ((this._SeqNo != value))
				{
					this.SendPropertyChanging();
					this._SeqNo = value;
					this.SendPropertyChanged("SeqNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeTime", DbType="DateTime NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PayTypeNo", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string PayTypeNo
		{
			get
			{
				return this._PayTypeNo;
			}
			set
			{
				if ((this._PayTypeNo != value))
				{
					this.SendPropertyChanging();
					this._PayTypeNo = value;
					this.SendPropertyChanged("PayTypeNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PayMoney", DbType="Float NOT NULL")]
		public double PayMoney
		{
			get
			{
				return this._PayMoney;
			}
			set
			{
				if ((this._PayMoney != value))
				{
					this.SendPropertyChanging();
					this._PayMoney = value;
					this.SendPropertyChanged("PayMoney");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CardNo", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string CardNo
		{
			get
			{
				return this._CardNo;
			}
			set
			{
				if ((this._CardNo != value))
				{
					this.SendPropertyChanging();
					this._CardNo = value;
					this.SendPropertyChanged("CardNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Discount", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperatorNo", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PluType", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaperType", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Payment", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RemainMoney", DbType="Float NOT NULL")]
		public double RemainMoney
		{
			get
			{
				return this._RemainMoney;
			}
			set
			{
				if ((this._RemainMoney != value))
				{
					this.SendPropertyChanging();
					this._RemainMoney = value;
					this.SendPropertyChanged("RemainMoney");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellType", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateBak1", DbType="DateTime NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateBak2", DbType="DateTime NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateBak3", DbType="DateTime NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberBak1", DbType="Float NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberBak2", DbType="Float NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberBak3", DbType="Float NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StringBak1", DbType="NVarChar(1024) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StringBak2", DbType="NVarChar(1024) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StringBak3", DbType="NVarChar(1024) NOT NULL", CanBeNull=false)]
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

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute()]
	public class Total : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private string _FlowNo;
		
		private string _IPPoint;
		
		private int _ScaleNo;
		
		private int _SellType;
		
		private int _TicketNo;
		
		private int _SubNo;
		
		private System.DateTime _TradeTime;
		
		private double _CardDiscountSum;
		
		private double _CashSum;
		
		private int _Discount;
		
		private double _NoCashSum;
		
		private int _OperatorNo;
		
		private int _Payment;
		
		private double _RealSum;
		
		private double _TotalDiscountSum;
		
		private double _TotalRoundSum;
		
		private double _TotalSum;
		
		private int _VipNo;
		
		private int _VipTotalDot;
		
		private int _VipVoidDot;
		
		private string _ScaleType;
		
		private double _ActualPay;
		
		private string _CardNo;
		
		private System.Nullable<double> _DiscountPay;
		
		private System.DateTime _DateBak1;
		
		private System.DateTime _DateBak2;
		
		private System.DateTime _DateBak3;
		
		private double _NumberBak1;
		
		private double _NumberBak2;
		
		private double _NumberBak3;
		
		private string _StringBak1;
		
		private string _StringBak2;
		
		private string _StringBak3;

		public Total()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FlowNo", DbType="NVarChar(100) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string FlowNo
		{
			get
			{
				return this._FlowNo;
			}
			set
			{
				if ((this._FlowNo != value))
				{
					this.SendPropertyChanging();
					this._FlowNo = value;
					this.SendPropertyChanged("FlowNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IPPoint", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScaleNo", DbType="Int NOT NULL")]
		public int ScaleNo
		{
			get
			{
				return this._ScaleNo;
			}
			set
			{
				if ((this._ScaleNo != value))
				{
					this.SendPropertyChanging();
					this._ScaleNo = value;
					this.SendPropertyChanged("ScaleNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SellType", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TicketNo", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubNo", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeTime", DbType="DateTime NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CardDiscountSum", DbType="Float NOT NULL")]
		public double CardDiscountSum
		{
			get
			{
				return this._CardDiscountSum;
			}
			set
			{
				if ((this._CardDiscountSum != value))
				{
					this.SendPropertyChanging();
					this._CardDiscountSum = value;
					this.SendPropertyChanged("CardDiscountSum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashSum", DbType="Float NOT NULL")]
		public double CashSum
		{
			get
			{
				return this._CashSum;
			}
			set
			{
				if ((this._CashSum != value))
				{
					this.SendPropertyChanging();
					this._CashSum = value;
					this.SendPropertyChanged("CashSum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Discount", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoCashSum", DbType="Float NOT NULL")]
		public double NoCashSum
		{
			get
			{
				return this._NoCashSum;
			}
			set
			{
				if ((this._NoCashSum != value))
				{
					this.SendPropertyChanging();
					this._NoCashSum = value;
					this.SendPropertyChanged("NoCashSum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperatorNo", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Payment", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RealSum", DbType="Float NOT NULL")]
		public double RealSum
		{
			get
			{
				return this._RealSum;
			}
			set
			{
				if ((this._RealSum != value))
				{
					this.SendPropertyChanging();
					this._RealSum = value;
					this.SendPropertyChanged("RealSum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalDiscountSum", DbType="Float NOT NULL")]
		public double TotalDiscountSum
		{
			get
			{
				return this._TotalDiscountSum;
			}
			set
			{
				if ((this._TotalDiscountSum != value))
				{
					this.SendPropertyChanging();
					this._TotalDiscountSum = value;
					this.SendPropertyChanged("TotalDiscountSum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalRoundSum", DbType="Float NOT NULL")]
		public double TotalRoundSum
		{
			get
			{
				return this._TotalRoundSum;
			}
			set
			{
				if ((this._TotalRoundSum != value))
				{
					this.SendPropertyChanging();
					this._TotalRoundSum = value;
					this.SendPropertyChanged("TotalRoundSum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalSum", DbType="Float NOT NULL")]
		public double TotalSum
		{
			get
			{
				return this._TotalSum;
			}
			set
			{
				if ((this._TotalSum != value))
				{
					this.SendPropertyChanging();
					this._TotalSum = value;
					this.SendPropertyChanged("TotalSum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VipNo", DbType="Int NOT NULL")]
		public int VipNo
		{
			get
			{
				return this._VipNo;
			}
			set
			{
				if ((this._VipNo != value))
				{
					this.SendPropertyChanging();
					this._VipNo = value;
					this.SendPropertyChanged("VipNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VipTotalDot", DbType="Int NOT NULL")]
		public int VipTotalDot
		{
			get
			{
				return this._VipTotalDot;
			}
			set
			{
				if ((this._VipTotalDot != value))
				{
					this.SendPropertyChanging();
					this._VipTotalDot = value;
					this.SendPropertyChanged("VipTotalDot");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VipVoidDot", DbType="Int NOT NULL")]
		public int VipVoidDot
		{
			get
			{
				return this._VipVoidDot;
			}
			set
			{
				if ((this._VipVoidDot != value))
				{
					this.SendPropertyChanging();
					this._VipVoidDot = value;
					this.SendPropertyChanged("VipVoidDot");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScaleType", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActualPay", DbType="Float NOT NULL")]
		public double ActualPay
		{
			get
			{
				return this._ActualPay;
			}
			set
			{
				if ((this._ActualPay != value))
				{
					this.SendPropertyChanging();
					this._ActualPay = value;
					this.SendPropertyChanged("ActualPay");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CardNo", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string CardNo
		{
			get
			{
				return this._CardNo;
			}
			set
			{
				if ((this._CardNo != value))
				{
					this.SendPropertyChanging();
					this._CardNo = value;
					this.SendPropertyChanged("CardNo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountPay", DbType="Float")]
		public System.Nullable<double> DiscountPay
		{
			get
			{
				return this._DiscountPay;
			}
			set
			{
				if ((this._DiscountPay != value))
				{
					this.SendPropertyChanging();
					this._DiscountPay = value;
					this.SendPropertyChanged("DiscountPay");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateBak1", DbType="DateTime NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateBak2", DbType="DateTime NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateBak3", DbType="DateTime NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberBak1", DbType="Float NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberBak2", DbType="Float NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberBak3", DbType="Float NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StringBak1", DbType="NVarChar(1024) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StringBak2", DbType="NVarChar(1024) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StringBak3", DbType="NVarChar(1024) NOT NULL", CanBeNull=false)]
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

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
#pragma warning restore 1591
