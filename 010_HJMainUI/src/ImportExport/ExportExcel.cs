/*
 * Writes data into Excel workbooks through COM automation. It can dump a DataView as a header row
 * plus one row per record, or place values described by HJSheet and HJExcelRange objects into a
 * workbook opened from a template. Each public export starts a hidden Excel instance, creates or
 * opens a workbook, saves it under the destination name when one is given, fills it, then makes
 * Excel visible and drops its COM references in finally. The template route either spreads pages
 * across worksheets (SetEvenyToNewSheet) or stacks copies of the template block down one worksheet
 * (SetAllToOneSheet), and both write every range through SetExcelRangeValue. The four Excel fields
 * are shared state that the public methods set and the private helpers read, so the helpers only
 * work inside one of those calls. HJFormula turns a column of ranges into an R1C1 SUM or AVERAGE
 * string relative to its own cell.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Data;
using System.Text;
using System.Reflection;
using Excel;
using HJCommon;

namespace HJMainUI.ImportExport
{
	#region 导出Excel功能类

	/// <summary>
	/// 导出Excel功能类
	/// </summary>
	public class ExportExcel : System.ComponentModel.Component
	{
		/// <summary>
		/// Kept as fields so the private fill helpers can reach the open application and workbook;
		/// every public export sets them back to null in its finally block.
		/// </summary>
		private Excel.Application thisApplication=null;											//应用程序变量
		private Excel.Workbook thisWorkbook=null;												//工作薄变量
		private Excel.Range excelRange=null;														//范围变量
		private Excel.Range templateRange=null;													//模板范围变量

		#region 模板进度条事件及属性
		/// <summary>
		/// Backing delegate for the event below; add and remove combine through Delegate.Combine
		/// and Delegate.Remove, so it is null whenever no handler is attached.
		/// </summary>
		private ExportPercentChangedHandler exportPercentChanged;
		/// <summary>
		/// 文件导出进度条事件
		/// </summary>
		public event ExportPercentChangedHandler ExportPercentChanged
		{
			add
			{
				exportPercentChanged=(ExportPercentChangedHandler)System.Delegate.Combine(exportPercentChanged,value);
			}
			remove
			{
				exportPercentChanged=(ExportPercentChangedHandler)System.Delegate.Remove(exportPercentChanged,value);
			}
		}

		/// <summary>
		/// 导出进度属性
		/// </summary>
		public double ExportPercent
		{
			// Write-only: each assignment first pumps the Windows message queue so the form can
			// repaint during the long COM loops, then raises the event with the new value. User
			// input can therefore be handled while an export is still running.
			set
			{
				//使导出工作时界面能及时响应
				System.Windows.Forms.Application.DoEvents();

				// With no handler attached, only the DoEvents call has any effect.
				if (exportPercentChanged!=null) 
					exportPercentChanged(this,value);
			}
		}
		#endregion

		#region 构造函数
		/// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="container">容器</param>
		public ExportExcel(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			// The designer constructor registers the component with the container, so disposing
			// the container also disposes this component.
			InitializeComponent();
		}
		/// <summary>
		/// 构造方法
		/// </summary>
		public ExportExcel()
		{
			InitializeComponent();
		}

		
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if(disposing) 
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Creates the components container that Dispose releases.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region 从DataView导出Excel文件
		/// <summary>
		/// 从DataView导出Excel文件 
		/// </summary>
		/// <param name="dvSource">数据来源</param>
		/// <param name="destFile">目标excel</param>
		/// <param name="fileTitle">首行描述</param>
		/// <param name="sheetCaption">excel shteet名</param>
		public virtual void ExportDataView(System.Data.DataView dvSource,string destFile,string fileTitle,string sheetCaption)
		{
			// Missing.Value is passed for every optional COM parameter so Excel uses its own
			// defaults.
			object missing=Missing.Value;
			// 1-based Excel row of the next line to write; it moves past the title and the header
			// row.
			int currentRow=1;			
			// Resets the progress display to 0 before any Excel work starts.
			ExportPercent=0;			
			
			// The extension is forced to .xls and any directory in destFile is kept; an empty
			// name stays empty, so the workbook is not saved.
			destFile=Path.ChangeExtension(destFile,".xls");

			// Any failure goes to the caller, and the finally block still clears the Excel fields.
			try
			{
				//启动EXCEL
				thisApplication = new ApplicationClass();
				// Excel stays hidden while the cells are filled and is only shown at the end.
				thisApplication.Visible = false;

				
				//建立工作薄                
				thisWorkbook = (Excel.Workbook) (thisApplication.Workbooks.Add(missing));
				
				//设置工作薄另存为的文件名
				if (destFile!="")
					thisWorkbook.SaveAs(destFile,missing,missing,missing,    
					missing,missing,Excel.XlSaveAsAccessMode.xlNoChange ,missing,    
					missing,missing,missing);  
				
				
				// The workbook's Sheets collection is 1-based, so index 1 is the first worksheet
				// of the new workbook, and all output goes there. SaveAs above runs before any
				// cell is filled, and this method does not save again, so the writes below are not
				// stored in destFile by this method.
				Worksheet currentSheet=(Worksheet)thisWorkbook.Sheets[1];
				
				//首行描述
				if (fileTitle!="")
				{
					// The title block covers rows 1–2 and spans as many columns as the table has.
					// For example, 4 columns give A1:D2, merged into one centred, bold, 14-point
					// cell.
					excelRange = (Excel.Range)(currentSheet.get_Range(currentSheet.Cells[1,1],
						currentSheet.Cells[2,dvSource.Table.Columns.Count]));			
					//合并单元
					excelRange.Merge(missing);															
					excelRange.Font.Bold=true;
					excelRange.Font.Size=14;
					excelRange.HorizontalAlignment=Excel.XlHAlign.xlHAlignCenter;
					excelRange.VerticalAlignment=Excel.XlVAlign.xlVAlignCenter;
					excelRange.Value2=fileTitle;

					// The title takes two rows, so the column header goes on row 3.
					currentRow=currentRow+2;
				}

				//命名SHEET
				if (sheetCaption!="")
					currentSheet.Name=sheetCaption;
				
				//添加标题
				for(int i=0;i<dvSource.Table.Columns.Count;i++)
				{
					// Header row: column i's name goes into Excel column i+1 in bold.
					excelRange=(Excel.Range)(currentSheet.Cells[currentRow,i+1]);
					excelRange.Font.Bold=true;
					excelRange.Value2=dvSource.Table.Columns[i].ColumnName;					
				}
				currentRow++;

				//从dataview获取数据放到excel里
				for(int i=0;i<dvSource.Count;i++)
				{
					// Each field is converted with ToString before it is written through Value2,
					// so the cells receive text.
					for (int j=0;j<dvSource.Table.Columns.Count;j++)
					{
						excelRange=(Excel.Range)(currentSheet.Cells[currentRow,j+1]);
						excelRange.Value2=dvSource[i][j].ToString();
					}

					// Integer percentage after each record. For example, record 3 of 8 gives
					// 3*100/8 = 37. The loop only runs when Count is above 0, so the divisor is
					// never zero here.
					ExportPercent=(i+1)*100/dvSource.Count;									//进度
					currentRow++;
				}

				// Excel is left running and visible for the user; the workbook and application are
				// not closed here.
				thisApplication.Visible = true;				//显示excel
					
			}
			catch(System.Exception err)
			{
				throw err;
			}
			finally
			{
				//释放EXCEL变量
				thisApplication=null;
				thisWorkbook=null;
				excelRange=null;
				templateRange=null;
				// After the fields are nulled, the forced collection lets the runtime release the
				// COM wrappers. Excel itself is not quit.
				System.GC.Collect();
			}
		}
		#endregion


		#region 导出单个Excel文件
		/// <summary>
		/// 导出单个Excel文件
		/// </summary>
		/// <param name="template">模板对象</param>
		/// <param name="destinationName">目标文件路径</param>
		/// <param name="shhhSheetList">Excel数据列表</param>
		public virtual void ExportExcelFile(HJExcelTemplate template,string destinationName,HJSheetList shhhSheetList)
		{
			// Missing.Value fills the optional arguments of Workbooks.Open and SaveAs.
			object missing=Missing.Value;

			// The template is checked before Excel starts. FileName resolves a bare name under the
			// startup folder's Office directory, and that resolved path is what appears in the
			// IOException message.
			try
			{
				//检查模板是否存在
				if (!File.Exists(template.FileName))
					throw new IOException("未能找到模板文件： "+template.FileName);

			
				ExportPercent=0;
			
				//启动EXCEL
				thisApplication = new ApplicationClass();
				// Hidden while the template is opened and filled; made visible at the end of the
				// try block.
				thisApplication.Visible = false;

			
				//打开模板
				thisWorkbook =(Excel.Workbook)(thisApplication.Workbooks.Open(template.FileName,missing, missing,                        
					missing,missing,missing, missing,missing,missing,missing,                        
					missing,missing,missing)); 

			
				//设置工作薄另存为的文件名
				if (destinationName!="")
					thisWorkbook.SaveAs(destinationName,missing,missing,missing,    
					missing,missing,Excel.XlSaveAsAccessMode.xlNoChange ,missing,    
					missing,missing,missing);  


				// SaveAs has already switched the open workbook to destinationName; with an empty
				// name, the workbook is still the template file itself. The list's
				// IsAllPageInOneSheet flag picks the layout: false gives each page Index its own
				// worksheet, and true stacks every page down worksheet 1.
				if (!shhhSheetList.IsAllPageInOneSheet)			//每页为一SHEET
					SetEvenyToNewSheet(template,destinationName,shhhSheetList);
				else
					SetAllToOneSheet(template,destinationName,shhhSheetList,1);	  //全部写到一SHEET
			
				thisApplication.Visible = true;					//显示excel
			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				//释放EXCEL变量
				thisApplication=null;
				thisWorkbook=null;
				excelRange=null;
				templateRange=null;
				System.GC.Collect();
			}
		}
		#endregion

		#region 导出一个工作薄含多sheet的Excel文件
		/// <summary>
		/// 导出一工作薄，改方法用于一个Excel文件中含多个sheet的情形
		/// </summary>
		/// <param name="templateCollection">含多个模板对象的数组</param>
		/// <param name="sheetListCollection">同templateCollection数组顺序相对应，用于存放各SHEET值的数组</param>
		/// <param name="destinationName"></param>
		public virtual void ExportExcelFile(ArrayList templateCollection,ArrayList sheetListCollection,string destinationName)
		{
			// Missing.Value fills the optional arguments of Workbooks.Open and SaveAs.
			object missing=Missing.Value;

			try
			{
				// Progress is reset even when there turns out to be nothing to export.
				ExportPercent=0;

				// An empty sheet list returns before Excel is started; the finally block still
				// runs.
				if (sheetListCollection.Count==0)
					return;

				// Templates and sheet lists pair up by position, so the counts must match. For
				// example, 2 templates with 3 sheet lists throws before Excel starts.
				if (templateCollection.Count!=sheetListCollection.Count 
					|| templateCollection.Count==0 )
					throw new Exception("Excel工作薄缺少对应的模板！");

				// Only the first template's file is opened. The other templates supply just their
				// StartCell and EndCell block to SetAllToOneSheet.
				HJExcelTemplate template=(HJExcelTemplate)templateCollection[0];
			
				//检查模板是否存在
				if (!File.Exists(template.FileName))
					throw new IOException("未能找到模板文件： "+template.FileName);

				//启动EXCEL
				thisApplication = new ApplicationClass();
				thisApplication.Visible = false;
                
				//打开模板
				thisWorkbook =(Excel.Workbook)(thisApplication.Workbooks.Open(template.FileName,missing, missing,                        
					missing,missing,missing, missing,missing,missing,missing,                        
					missing,missing,missing)); 

				//设置工作薄另存为的文件名
				if (destinationName!="")
					thisWorkbook.SaveAs(destinationName,missing,missing,missing,    
						missing,missing,Excel.XlSaveAsAccessMode.xlNoChange ,missing,    
						missing,missing,missing);  			
		
				// List i fills worksheet i+1, and a sheet is appended when the workbook has fewer
				// sheets. Every list is laid out by SetAllToOneSheet, whatever its own
				// IsAllPageInOneSheet flag says.
				for(int i=0;i<sheetListCollection.Count;i++)
				{
					int excelSheetIndex=i+1;							//EXCEL SHEET的索引号等于用于存放数据列表的索引号加1
					HJSheetList shhhSheetList=(HJSheetList)sheetListCollection[i];
					template=(HJExcelTemplate)templateCollection[i];

					SetAllToOneSheet(template,destinationName,shhhSheetList,excelSheetIndex);

					// Resets the bar after each worksheet, so each worksheet's progress runs from
					// 0 to 100 again.
					ExportPercent=0;
				}

				thisApplication.Visible = true;						//显示excel
			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				//释放EXCEL变量
				thisApplication=null;
				thisWorkbook=null;
				excelRange=null;
				templateRange=null;
				System.GC.Collect();
			}
		}
		#endregion

		#region 将列表中各数据设置到EXCEL里
		/// <summary>
		/// 按页设置Excel文件的各SHEET里存放的数据
		/// </summary>
		private void SetEvenyToNewSheet(HJExcelTemplate template,string destinationName,HJSheetList shhhSheetList)
		{
			// Missing.Value stands in for the optional Copy and Paste arguments.
			object missing=Missing.Value;			

			// Page 1 data is written into the first sheet, which holds the template.
			Excel.Worksheet currentWorkSheet=(Excel.Worksheet)(thisWorkbook.Sheets[1]);
			// Page Index that most recently received its own worksheet. Ranges whose sheet Index
			// is not greater keep going to the current worksheet.
			int lastPageNum=1;													//上页页码
			
			// With several pages, progress moves once per page; with a single page, it moves once
			// per range further down.
			for (int i=0;i<shhhSheetList.Count;i++)
			{
				if (shhhSheetList.Count>1)
					ExportPercent=(i+1)*100/shhhSheetList.Count;				//进度
				
				HJSheet hjSheet=(HJSheet)(shhhSheetList[i]);

				//是否同一SHEET
				if (hjSheet.Index>lastPageNum)							//页码不同创建新SHEET
				{
					//复制当前SHEET的模板到剪贴板
					templateRange=currentWorkSheet.get_Range(currentWorkSheet.Cells[template.StartCell.Row,template.StartCell.Col],
						currentWorkSheet.Cells[template.EndCell.Row,template.EndCell.Col]);
					// The block is copied from the worksheet just filled, so it carries whatever
					// that page wrote inside the template area. Indices 2 and 3 reuse the
					// workbook's existing second and third sheets, so the template workbook needs
					// at least three sheets. Higher indices add a new sheet after the previous
					// page's sheet. Paste without a destination writes at the target sheet's
					// current selection.
					templateRange.Copy(missing);
							
					//建立新SHEET
					if (hjSheet.Index>3)
						currentWorkSheet=(Excel.Worksheet)(thisWorkbook.Sheets.Add(
							System.Reflection.Missing.Value,
							thisWorkbook.Sheets[lastPageNum],
							1,System.Reflection.Missing.Value)); 
					else
						currentWorkSheet=(Excel.Worksheet)(thisWorkbook.Sheets[hjSheet.Index]);
								
					//SHEET的命名
					if (hjSheet.Caption!="")
						currentWorkSheet.Name=hjSheet.Caption;
								
					//复制模板到新SHEET
					currentWorkSheet.Paste(missing, missing);
								
					// Later ranges of the same page stay on this worksheet. A page whose Index is
					// lower than the last one just writes into the current worksheet, so pages
					// should come in nondecreasing Index order.
					lastPageNum=hjSheet.Index;
				}


				//写入单元格数据				
				for (int j=0;j<hjSheet.HJRangeList.Count;j++)
				{
					// Each range's start and end cells are used as Excel row and column numbers on
					// the current worksheet, with no offset.
					HJExcelRange exlExcelRange=(HJExcelRange)(hjSheet.HJRangeList[j]);
							
					excelRange=(Excel.Range)(currentWorkSheet.get_Range(currentWorkSheet.Cells[exlExcelRange.StartCell.Row,exlExcelRange.StartCell.Col],
						currentWorkSheet.Cells[exlExcelRange.EndCell.Row,exlExcelRange.EndCell.Col]));	
					this.SetExcelRangeValue(exlExcelRange,excelRange);
							
					if (shhhSheetList.Count==1)										//每个单元格一进度
						ExportPercent=(j+1)*100/hjSheet.HJRangeList.Count;
				}
				
			}
		}

		/// <summary>
		/// 将所有的页放至一SHEET里
		/// </summary>
		private void SetAllToOneSheet(HJExcelTemplate template,string destinationName,HJSheetList shhhSheetList,int excelSheetIndex)
		{
			// Missing.Value fills the optional Add, Copy and Paste arguments.
			object missing=Missing.Value;
			Excel.Worksheet currentWorkSheet=null;
			// An index past the workbook's sheet count appends one sheet at the end. For example,
			// with 3 sheets and index 5, a single sheet is added as the fourth.
			if (excelSheetIndex>thisWorkbook.Sheets.Count)
			{
				currentWorkSheet=(Excel.Worksheet)(thisWorkbook.Sheets.Add(missing,
					thisWorkbook.Sheets[thisWorkbook.Sheets.Count],1,missing)); 
			}
			else
				currentWorkSheet=(Excel.Worksheet)(thisWorkbook.Sheets[excelSheetIndex]);

			int lastPageNum=1;												//上页页码	
			// Row offset added to every range of the current page. It stays 0 for the first page,
			// whose data lands in the template block itself.
			int copyCurSheetRowNum=0;										//复制模板时，左上角所占用的行值
			int copyCurSheetColNum=0;										//复制模板时，左上角所占用的列值
			
			for (int i=0;i<shhhSheetList.Count;i++)
			{				
				HJSheet hjSheet=(HJSheet)(shhhSheetList[i]);                
                
				// Every page with a caption renames the same worksheet, so the last non-empty
				// caption wins.
				if (hjSheet.Caption!="")
					currentWorkSheet.Name=hjSheet.Caption;

				if (i>0)								//第一页数据在模板里，故模板之后的页需复制拷贝
				{
					//复制当前SHEET的模板到剪贴板
					templateRange=currentWorkSheet.get_Range(currentWorkSheet.Cells[template.StartCell.Row,template.StartCell.Col],
						currentWorkSheet.Cells[template.EndCell.Row,template.EndCell.Col]);
					templateRange.Copy(missing);
										
					//将模板复制到SHEET的最后

					//算出最后页的行计数
					copyCurSheetRowNum=(template.EndCell.Row+shhhSheetList.RowCountBetweenSheet)*i+1;						

					copyCurSheetColNum=template.StartCell.Col;													//修改值到值右上角的列索引

					// Selecting the top-left target cell makes the following Paste put the
					// clipboard block there.
					templateRange=(Excel.Range)(currentWorkSheet.Cells[copyCurSheetRowNum,copyCurSheetColNum]);	//修改值到值右上角的列索引

					templateRange.Select();
					currentWorkSheet.Paste(missing,missing);									//复制模板

					// The decrement turns the paste row into an offset. With a paste row of 16, a
					// range at template row 3 is written at row 3 + 15 = 18.
					copyCurSheetRowNum= copyCurSheetRowNum-1;									//将行计数减1					
					copyCurSheetColNum= copyCurSheetColNum-1;									//将列计数减1					
					lastPageNum=hjSheet.Index;										
				}
				

				//写入单元格数据				
				for (int j=0;j<hjSheet.HJRangeList.Count;j++)
				{
					HJExcelRange exlExcelRange=(HJExcelRange)(hjSheet.HJRangeList[j]);
							
					// Only rows are shifted by the page offset; columns are written exactly as the
					// range gives them.
					excelRange=(Excel.Range)(currentWorkSheet.get_Range(currentWorkSheet.Cells[exlExcelRange.StartCell.Row+copyCurSheetRowNum,exlExcelRange.StartCell.Col],
						currentWorkSheet.Cells[exlExcelRange.EndCell.Row+copyCurSheetRowNum,exlExcelRange.EndCell.Col]));	
					this.SetExcelRangeValue(exlExcelRange,excelRange);
							
					//单行时，每个单元格一进度
					if (shhhSheetList.Count==1)
						ExportPercent=(j+1)*100/hjSheet.HJRangeList.Count;
				}
						
				//多行时，每行一进度
				if (shhhSheetList.Count>1)
					ExportPercent=(i+1)*100/shhhSheetList.Count;
			}
		}

		/// <summary>
		/// 将一块单元格的属性、值设置到EXCEL对应的sheet里
		/// </summary>
		/// <param name="shhhRange">存放值、属性的范围</param>
		/// <param name="excelRangeParm">EXCEL的范围变量</param>
		private void SetExcelRangeValue(HJExcelRange shhhRange,Excel.Range excelRangeParm)
		{
			// Merge and bold are only ever switched on; a false flag leaves whatever formatting
			// the template already had.
			object missing=Missing.Value;
			
			//合并单元
			if (shhhRange.IsMerge)
				excelRangeParm.Merge(missing);

			//粗体字
			if (shhhRange.IsBoldFont)
				excelRangeParm.Font.Bold=true;

			
			// Font size is always applied, 9 unless RangeFont was replaced; no other RangeFont
			// property is read.
			excelRangeParm.Font.Size=shhhRange.RangeFont.Size;

			//文本水平须靠
			if (shhhRange.TextAlignment!=RangeTextAlignment.Left)
			{
				// Left leaves Excel's alignment untouched. Center sets only horizontal centring
				// and VCenter only vertical, so the two are not combined here. Then the content is
				// written: a non-null Formula is written as R1C1 text and takes precedence over
				// RangeValue, and when both are null the cell is set to an empty string.
				if (shhhRange.TextAlignment==RangeTextAlignment.Center)					//水平居中
                    excelRangeParm.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
				else if (shhhRange.TextAlignment==RangeTextAlignment.VCenter)			//垂直居中
                    excelRangeParm.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
			}
			

			//设置单元格的值				
			if (shhhRange.Formula!=null)
				excelRangeParm.FormulaR1C1=(object)shhhRange.Formula.FormulaString;
			else if (shhhRange.RangeValue!=null)
				excelRangeParm.Value2=shhhRange.RangeValue;
			else
				excelRangeParm.Value2=(object)("");


			//按列宽,行高调整
			if (shhhRange.ColumnWidth!=8.38)
				excelRange.ColumnWidth=shhhRange.ColumnWidth;

			// Width and height are only applied when they differ from the HJExcelRange defaults of
			// 8.38 and 14.25. They are applied through the excelRange field, which both callers
			// assign to this same range just before the call.
			if (shhhRange.RowHight!=14.25)
				excelRange.RowHeight=shhhRange.RowHight;
		}
		#endregion
	
	}
	#endregion

	#region 同SHEET装模Excel值相关类
	
	#region 单元格类信息
	/// <summary>
	/// 单元格类信息，行号，列号
	/// </summary>
	public class HJCell:System.ComponentModel.Component
	{
		/// <summary>
		/// 1-based Excel row and column, used directly in Cells[row,col]; no range check is made.
		/// </summary>
		private int row;																//单元格行号
		private int col;																//单元格列号

		/// <summary>
		/// 行的属性
		/// </summary>
		public int Row
		{
			get{return row;}
			set{row=value;}
		}

		/// <summary>
		/// 列的属性
		/// </summary>
		public int Col
		{
			get{return col;}
			set{col=value;}
		}

		/// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="row">单元格行号</param>
		/// <param name="col">单元格列号</param>
		public HJCell(int row,int col)
		{
			this.row=row;
			this.col=col;
		}
	}
	#endregion

	#region Excel单元格(区域)相关类

	/// <summary>
	/// Excel单元格类,包括值列表与样式列表
	/// </summary>
	public class HJExcelRange:System.ComponentModel.Component
	{
		/// <summary>
		/// 单元格起始单元对象
		/// </summary>
		public HJCell StartCell
		{
			// Corners are fixed at construction, and instances come only from the two static
			// factory methods because the constructors are private.
			get{return startCell;}
		}


		/// <summary>
		/// 单元格结束单元对象
		/// </summary>
		public HJCell EndCell
		{
			get{return endCell;}
		}


		/// <summary>
		/// 单元格的值(当为空时，则用公式计算)
		/// </summary>
		public object RangeValue
		{
			// Only written to the cell when Formula is null.
			get{return rangeValue;}
			set{rangeValue=value;}
		}


		/// <summary>
		/// 计算公式
		/// </summary>
		public HJFormula Formula
		{
			get{return formula;}
			set
			{
				// Linking the formula back to this range is required because FormulaString
				// measures every offset from FormulaRange's cells. Assigning null does not change
				// the old formula's link.
				formula=value;
				if (value!=null)
					formula.FormulaRange=this;
			}
		}


		/// <summary>
		/// 单元格里的文本对齐方式
		/// </summary>
		public RangeTextAlignment TextAlignment
		{
			get{return textAlignment;}
			set{textAlignment=value;}
		}


		/// <summary>
		/// 页码
		/// </summary>
		public int PageNum
		{
			get{return pageNum;}
			set
			{
				// Rejects 0 and negative page numbers.
				if (value<1)
					throw new Exception("页码应为大于0的整数！");

				pageNum=value;
			}
		}

		/// <summary>
		/// 是否合并单元
		/// </summary>
		public bool IsMerge
		{
			get{return isMerge;}
			set{isMerge=value;}
		}


		/// <summary>
		/// 是否加粗字体
		/// </summary>
		public bool IsBoldFont
		{
			get{return isBoldFont;}
			set{isBoldFont=value;}
		}


		/// <summary>
		/// 列宽
		/// </summary>
		public double ColumnWidth
		{
			get{return columnWidth;}
			set{columnWidth=value;}
		}


		/// <summary>
		/// 行高
		/// </summary>
		public double RowHight
		{
			get{return rowHight;}
			set{rowHight=value;}
		}
        

		/// <summary>
		/// 字型
		/// </summary>
		public System.Drawing.Font RangeFont
		{
			get{return font;}
			set{font=value;}
		}

		private HJCell startCell=null;
		private HJCell endCell=null;
		private object rangeValue=null;
		private int pageNum=1;
		private bool isMerge=false;
		private bool isBoldFont=false;
		/// <summary>
		/// 8.38 and 14.25 are the values SetExcelRangeValue treats as "leave the template's width
		/// or height unchanged".
		/// </summary>
		private double columnWidth=8.38;
		private double rowHight=14.25;
		private HJFormula formula=null;
		private RangeTextAlignment textAlignment=RangeTextAlignment.Left;
		/// <summary>
		/// Default font; the export reads only its Size.
		/// </summary>
		private System.Drawing.Font font=new System.Drawing.Font("宋体",9);	
	
		/// <summary>
		/// 构造方法，适用于单个单元格
		/// </summary>
		/// <param name="cellRow">单元格行号</param>
		/// <param name="cellCol">单元格列号</param>
		/// <param name="objValue">单元格值</param>
		private HJExcelRange(int cellRow,int cellCol,object objValue)
		{
			// Start and end are two separate HJCell objects with equal coordinates, so the range
			// covers exactly one cell.
			startCell=new HJCell(cellRow,cellCol);
			endCell=new HJCell(cellRow,cellCol);
			rangeValue=objValue;
		}

		/// <summary>
		/// 构造方法，适用于多个单元格组成的区域，
		/// </summary>
		/// <param name="startCellRow">单元格起始行号</param>
		/// <param name="startCellCol">单元格起始列号</param>
		/// <param name="endCellRow">单元格结束行号</param>
		/// <param name="endCellCol">单元格结束列号</param>
		/// <param name="objValue">单元格值</param>
		private HJExcelRange(int startCellRow,int startCellCol,int endCellRow,int endCellCol,object objValue)
		{
			startCell=new HJCell(startCellRow,startCellCol);
			endCell=new HJCell(endCellRow,endCellCol);
			rangeValue=objValue;
		}

		/// <summary>
		/// 得到单个单元格对象
		/// </summary>
		/// <param name="cellRow">单元格行号</param>
		/// <param name="cellCol">单元格列号</param>
		/// <param name="objValue">单元格值</param>
		/// <returns></returns>
		public static HJExcelRange GetSingleCellRange(int cellRow,int cellCol,object objValue)
		{
			HJExcelRange hjRange=new HJExcelRange(cellRow,cellCol,objValue);	
		

			return hjRange;
		}

		/// <summary>
		/// 得到多个单元格组成的区域
		/// </summary>
		/// <param name="startCellRow">单元格起始行号</param>
		/// <param name="startCellCol">单元格起始列号</param>
		/// <param name="endCellRow">单元格结束行号</param>
		/// <param name="endCellCol">单元格结束列号</param>
		/// <param name="objValue">单元格值</param>
		/// <returns></returns>
		public static HJExcelRange GetMutiCellRange(int startCellRow,int startCellCol,int endCellRow,int endCellCol,object objValue)
		{
			// Corner order is not checked; Excel's get_Range builds the rectangle from two corners
			// given in either order.
			HJExcelRange hjRange=new HJExcelRange(startCellRow,startCellCol,endCellRow,endCellCol,objValue);	

			return hjRange;
		}
	}
	#endregion

	#region EXCEL中Sheet类
	/// <summary>
	/// HJSheet的摘要说明。
	/// </summary>
	public class HJSheet
	{
		/// <summary>
		/// In the page-per-sheet layout, Index picks the worksheet; the default of 1 means the
		/// template sheet.
		/// </summary>
		private int index=1;													//SHEET索引号
		private string caption="";
		private HJRangeList shhhRangeList=new HJRangeList();					//存放单元格的列表


		/// <summary>
		/// SHEET的索引号
		/// </summary>
		public int Index
		{
			get{return index;}
			set
			{
				// Values below 1 throw, and 1 itself is accepted.
				if (value<1)
					throw new Exception("Sheet的索引号应该大于1");
				
				index=value;
			}
		}


		/// <summary>
		/// SHEET的标题
		/// </summary>
		public string Caption
		{
			get{return caption;}
			set
			{
				// Captions are limited to 31 characters and must not contain the listed
				// characters. A null value throws at value.Length before any check.
				char [] badChar={'/','?','*','。'};

				if (value.Length>31)
					throw new Exception("工作表名不能超过31个字符!");

				if (value.IndexOfAny(badChar)>-1)
					throw new Exception("工作表名称不能含/,?,*,。");
				caption=(string)(value.ToString());
			}
		}


		/// <summary>
		/// 存放单元格的列表
		/// </summary>
		public HJRangeList HJRangeList
		{
			// The list is created together with the sheet and can only be filled, never replaced.
			get{return shhhRangeList;}
		}
	}

	#endregion

	#region Excel中Range列表类

	/// <summary>
	/// HJRangeList类，用于存放单元格区域对象列表
	/// </summary>
	public class HJRangeList:ArrayList
	{
		/// <summary>
		/// 单元格区域列表中添加单元格区域列表对象
		/// </summary>
		/// <param name="value">单元格区域列表对象</param>
		public override int Add(object value)
		{
			// Add accepts only HJExcelRange objects and throws for anything else, including null.
			if (value is HJExcelRange)
				return base.Add(value);
			else
				throw new Exception("只能添加HJExcelRange对象");
		}
		/// <summary>
		/// 从当前单元格区域列表移除指定对象
		/// </summary>
		/// <param name="obj">单元格区域列表对象</param>
		public override void Remove(object obj)
		{
			if (obj is HJExcelRange)
                base.Remove(obj);
			else
				throw new Exception("只能移除HJExcelRange对象");
		}
		/// <summary>
		/// 获取或设置在指定索引位置处的元素
		/// </summary>
		public HJExcelRange this[int index]
		{
			// Typed indexer: the setter's parameter type already limits stored values to
			// HJExcelRange.
			get{return (HJExcelRange)base[index];}
			set{base[index]=value;}
		}
	}
	#endregion

	#region HJSheet列表类

	/// <summary>
	/// HJSheetList类，用于存放单元格区域对象列表
	/// </summary>
	public class HJSheetList:ArrayList
	{
		/// <summary>
		/// Read by ExportExcelFile to choose between one worksheet per page and all pages stacked
		/// on one worksheet.
		/// </summary>
		private bool isAllPageInOneSheet=false;				//SHEET是否存放所有页码的数据
		/// <summary>
		/// Blank rows left between stacked template copies; feeds the paste-row arithmetic in
		/// SetAllToOneSheet.
		/// </summary>
		private int rowCountBetweenSheet=5;					//当所有数据放一SHeet时，模板之间的行数

			
		/// <summary>
		/// SHEET是否存放所有页码的数据
		/// </summary>
		public bool IsAllPageInOneSheet
		{
			get{return isAllPageInOneSheet;}
			set{isAllPageInOneSheet=value;}
		}


		/// <summary>
		/// 当所有数据放一SHeet时，模板之间的行数
		/// </summary>
		public int RowCountBetweenSheet
		{
			get{return rowCountBetweenSheet;}
			set{rowCountBetweenSheet=value;}
		}


		/// <summary>
		/// 单元格区域列表中添加单元格区域列表对象
		/// </summary>
		/// <param name="value">单元格区域列表对象</param>
		public override int Add(object value)
		{
			// Add accepts only HJSheet objects and throws for anything else, including null.
			if (value is HJSheet)
				return base.Add(value);
			else
				throw new Exception("只能添加类型为HJSheet的对象");
		}
		/// <summary>
		/// 从当前单元格区域列表移除指定对象
		/// </summary>
		/// <param name="obj">单元格区域列表对象</param>
		public override void Remove(object obj)
		{
			if (obj is HJSheet)
                base.Remove(obj);
			else
				throw new Exception("只能删除类型为HJSheet的对象");
		}
		/// <summary>
		/// 获取或设置在指定索引位置处的元素
		/// </summary>
		public HJSheet this[int index]
		{
			get{return (HJSheet)base[index];}
			set{base[index]=value;}
		}

	}
	#endregion

	#region Excel模板类
	/// <summary>
	/// HJExcelTemplate的摘要说明。
	/// </summary>
	public class HJExcelTemplate
	{
		/// <summary>
		/// Stored as given; the FileName getter resolves it to a full path on every read.
		/// </summary>
		private string fileName;
		private HJCell startCell;
		private HJCell endCell;


		/// <summary>
		/// 模板文件名（包括模板的绝对路径）
		/// </summary>
		public string FileName
		{
			get
			{
				// A name with a directory part is returned unchanged, and a bare name is placed
				// under the startup folder. For example, "Report.xls" becomes
				// StartupPath\Office\Report.xls. A null name makes GetDirectoryName return null
				// and .Length throw.
				string excelTemplateFilePath="";
				if (Path.GetDirectoryName(fileName).Length>0)
					excelTemplateFilePath=fileName;
				else
					excelTemplateFilePath=System.Windows.Forms.Application.StartupPath+"\\Office\\"+fileName;

				return excelTemplateFilePath;
			}
			set{fileName=value;}
		}


		/// <summary>
		/// 存放数据的开始单元格
		/// </summary>
		public HJCell StartCell
		{
			get{return startCell;}
			set{startCell=value;}
		}


		/// <summary>
		/// 存放数据的结束单元格
		/// </summary>
		public HJCell EndCell
		{
			get{return endCell;}
			set{endCell=value;}
		}

		/// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="fileName">模板文件名</param>
		/// <param name="startCell">开始单元格</param>
		/// <param name="endCell">结束单元格</param>
		public HJExcelTemplate(string fileName,HJCell startCell,HJCell endCell)
		{
			this.fileName=fileName;
			this.startCell=startCell;
			this.endCell=endCell;
		}

		/// <summary>
		/// 返回值对象的文本显示
		/// </summary>
		/// <returns>值对象的名称</returns>
		public override string ToString()
		{
			// Returns the raw stored name, not the resolved path.
			return (string)(this.fileName);
		}
	}
	#endregion

	#region EXCEL中单元格计算类

	/// <summary>
	/// HJFormula的摘要说明。
	/// </summary>
	public class HJFormula
	{
		/// <summary>
		/// SUM unless changed; only SUM and AVERAGE produce a function name in FormulaString.
		/// </summary>
		private	EnumFormulaName formulaName=EnumFormulaName.SUM;													//计算公式的名称
		/// <summary>
		/// Set by HJExcelRange.Formula when the formula is attached to a range.
		/// </summary>
		private HJExcelRange formulaRange=null;																	//公式所在的单元格或区域
		private HJRangeList compuRangeList=new HJRangeList();													//需被计算的单元格

		/// <summary>
		/// 公式名称 
		/// </summary>
		public EnumFormulaName FormulaName
		{
			get{return formulaName;}
			set{formulaName=value;}
		}


		/// <summary>
		/// 该公式所在的单元格或区域
		/// </summary>
		public HJExcelRange FormulaRange
		{
			get{return formulaRange;}
			set{formulaRange=value;}
		}

		/// <summary>
		/// 需被运算的单元格
		/// </summary>
		public HJRangeList CompuRangeList
		{
			get{return compuRangeList;}
		}


		/// <summary>
		/// 用于装入到EXCEL单元格里的公式字符串
		/// </summary>
		public string FormulaString
		{
			get
			{
				// With no ranges to compute, the result is an empty string, which
				// SetExcelRangeValue writes as an empty formula.
				if (compuRangeList.Count==0)
					return "";
				else
				{
					if (formulaRange==null)
						throw new Exception("没有设置公式所在的范围");

					// The result is "=SUM(" or "=AVERAGE(" followed by relative R1C1 references
					// and a closing ")".
					StringBuilder sbFormulaValue=new StringBuilder("=");

					//名称
					if (formulaName==EnumFormulaName.SUM)
						sbFormulaValue.Append("SUM(");
					else if (formulaName==EnumFormulaName.AVERAGE)
						sbFormulaValue.Append("AVERAGE(");

					int currentRow=0;
					int currentCol=0;
					int prevRow=0;
					int prevCol=0;
					int formulaCount=0;


                    for (int i = 0; i < compuRangeList.Count; i++)
                    {
                        HJExcelRange hjRange = (HJExcelRange)(compuRangeList[i]);

                        // Row offset is taken from the start rows. Column offset is taken from the
                        // end columns and is only compared, because every reference uses a bare C,
                        // meaning the formula's own column.
                        currentRow = hjRange.StartCell.Row - formulaRange.StartCell.Row;
                        currentCol = hjRange.EndCell.Col - formulaRange.EndCell.Col;


                        // Runs of adjacent rows collapse to "from:to". With the formula at row 10
                        // and ranges at rows 5, 6 and 7 (offsets -5, -4, -3), the first range
                        // appends nothing, the second appends ",R[-5]C", and the last appends
                        // ":R[-3]C".
                        if (currentCol == prevCol && Math.Abs(currentRow - prevRow) == 1 && i > 0)		//列索引相同
                        {
                            if ((formulaCount == 0))
                                sbFormulaValue.Append(",R[" + prevRow.ToString() + "]C");

                            if (i == compuRangeList.Count - 1)
                                sbFormulaValue.Append(":R[" + currentRow.ToString() + "]C");


                            formulaCount++;
                        }
                        else if (currentCol == prevCol && Math.Abs(currentRow - prevRow) != 1 && i > 0)	//列索引相同
                        {
                            if ((formulaCount > 0))
                                sbFormulaValue.Append(":R[" + prevRow.ToString() + "]C");
                            else
                                sbFormulaValue.Append(",R[" + prevRow.ToString() + "]C");


                            if (i == compuRangeList.Count - 1)
                                sbFormulaValue.Append(",R[" + currentRow.ToString() + "]C");

                            formulaCount = 0;
                        }
                        else if (currentRow == prevRow && Math.Abs(currentCol - prevCol) == 1 && i > 0)	//行相同
                        {
                            throw new NotSupportedException("行统计程序块没有实现，请与系统开发人员(dev01)联系");
                        }
                        else if (currentRow == prevRow && Math.Abs(currentCol - prevCol) != 1 && i > 0)	//行相同
                        {
                            throw new NotSupportedException("行统计程序块没有实现，请与系统开发人员(dev01)联系");
                        }
                        else if (i == 0 && (i == compuRangeList.Count - 1))									//只有一个元素
                        {
                            // A single range gives a one-cell span, e.g. offset -1 gives
                            // "R[-1]C:R[-1]C".
                            sbFormulaValue.Append("R[" + currentRow.ToString() + "]C:R[" + currentRow.ToString() + "]C");
                        }

                        prevRow = currentRow;
                        prevCol = currentCol;
                    }
                    // Removes the comma left right after the opening bracket: index 5 follows
                    // "=SUM(" and index 9 follows "=AVERAGE(". The earlier example ends as
                    // "=SUM(R[-5]C:R[-3]C)".
                    if (sbFormulaValue.ToString().IndexOf("SUM(,") > -1)
                        sbFormulaValue.Remove(5, 1);
                    else if (sbFormulaValue.ToString().IndexOf("AVERAGE(,") > -1)
                        sbFormulaValue.Remove(9, 1);

                    sbFormulaValue.Append(")");

					return sbFormulaValue.ToString();
				}
			}
		}
	}
	#endregion

	#endregion
}
