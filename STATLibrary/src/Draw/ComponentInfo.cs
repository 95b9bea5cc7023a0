/*
 * Holds the drawing and selection state for one project of a workspace, and serves images and a
 * plate background for it. Opening a workspace path selects its first project. That loads a
 * ProjectManager, rebuilds the scaled vessel geometry from the preview sizes, marks the first
 * plate point as selected and attaches an image count record to each point. The selection lookups
 * read the first point whose bSelected flag is set. GetImage turns that selection, a channel and a
 * cycle into a file path under the project folder and loads its pixel buffer, while the background
 * routine draws labelled cell outlines from the same vessel geometry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;


using System.IO;
using Vessel;
using STATLibrary.Control;



namespace Draw
{
    /// <summary>
    /// Clone copies the object through BinaryFormatter, which needs this attribute; every object
    /// reachable from the fields, including the workspace and project manager, must be serializable
    /// as well or Serialize throws.
    /// </summary>
    [Serializable]
    public class ComponentInfo : ICloneable
    {

        /// <summary>
        /// /////////////////////////////////////////////////////
        /// Process 
        /// </summary>
        
        /// <summary>
        /// Process업무 참조 할 시 사용
        /// </summary>
        public Project.WorkSpace workSpace { get; private set; }
        /// <summary>
        /// Set only by selectProject. It stays null when the workspace path fails validation or
        /// when the size-only constructor is used, and several members below dereference it without
        /// a check.
        /// </summary>
        public Project.ProjectManager projectManager { get; private set; }
        /// <summary>
        /// 표시 되는 디쉬에 대한 정보
        /// </summary>
        public VesselInfo m_VesselInfo { get; private set; }
        /// <summary>
        /// VLINE : 1~26 , HLINE : A~Z
        /// </summary>
        public PlateInfo plateInfo { get; private set; }


        
        /// <summary>
        /// Process의 Plate가 표시되는 사이즈
        /// </summary>
        public Size m_PreviewPlateSize = new Size(302, 194);
        /// <summary>
        /// Process의 Well가 표시되는 사이즈
        /// </summary>
        public Size m_PreviewWellSize = new Size(168, 168);
        /// <summary>
        /// 현재 선택되어있는 Well Index
        /// </summary>
        public int m_nSelectWellIndex = -1;
        /// <summary>
        /// 현재 선택 되어 있는 Point Index
        /// </summary>
        public int m_nSelectPointIndex = 0;

        public string m_workSpacePath = null;
        /// <summary>
        /// Set by selectProject to the name of the project it last selected.
        /// </summary>
        public string m_workSpaceName = null;
        /// <summary>
        /// 메모리 Load안됬음.
        /// </summary>
        /// <param name="workSpacePath"></param>
        /// <param name="plateSize"></param>
        /// <param name="WellView"></param>
        public ComponentInfo(string workSpacePath, Size plateSize, Size WellView)
        {
            // setWorkSpace runs before the sizes below are stored, so the vessel geometry it
            // builds uses the field initialisers 302x194 and 168x168; InitDrawComponentInfo
            // rebuilds it with the current sizes.
            setWorkSpace(workSpacePath);
            m_workSpacePath = workSpacePath;
            m_PreviewPlateSize = plateSize;
            m_PreviewWellSize = WellView;
        }
        /// <summary>
        /// 메모리 Load 되어있음.
        /// </summary>
        /// <param name="plateSize"></param>
        /// <param name="WellView"></param>
        public ComponentInfo(Size plateSize, Size WellView)
        {
            // 1) 디쉬 사이즈 설정
            m_PreviewPlateSize = plateSize;
            //2) 현재 Well에 예상 사이즈 설정
            //Drawing 예상 사이즈
            m_PreviewWellSize = WellView;
        }
        /// <summary>
        /// Stores new preview sizes and rebuilds m_VesselInfo from them, the shared plateInfo and
        /// the project's zero point and vessel type. selectProject must have run first, since
        /// projectManager is null otherwise and plateInfo is only created there.
        /// </summary>
        public void InitDrawComponentInfo(Size plateSize, Size WellView)
        {
            // 1) 디쉬 사이즈 설정
            m_PreviewPlateSize = plateSize;
            //2) 현재 Well에 예상 사이즈 설정
            //Drawing 예상 사이즈
            m_PreviewWellSize = WellView;
            //Process에서 사용하는 디쉬 정보
            m_VesselInfo = Draw.Plate.GetVesselPreviewInfo(plateInfo, projectManager.ProjectInfo.m_ZeroPoint, projectManager.ProjectInfo.m_VesselType, new Point(0, 0), m_PreviewPlateSize, new Point(0, 0), m_PreviewWellSize);
        }

        #region DISPLAY


        /// <summary>
        /// Makes a deep copy by serializing this object into a memory stream and reading it back,
        /// so the copy gets its own project manager, point list and vessel info instead of shared
        /// references; the caller casts the result to ComponentInfo.
        /// </summary>
        public object Clone()
        {
            object obj = null;
            BinaryFormatter bf = new BinaryFormatter();
            // Stream Memory에 Mapping
            using (Stream ms = new MemoryStream())
            {
                // Binary Object를 Stream Memory로 Serialize
                bf.Serialize(ms, this);
                // Serialize leaves the position at the end of the stream; without rewinding,
                // Deserialize would start reading past the written data.
                ms.Seek(0, SeekOrigin.Begin);

                // Stream Memory에 있는 Data를 Object로 Deserialize
                obj = bf.Deserialize(ms);
                ms.Close();
            }
            return obj;
        }
        #endregion
        /// <summary>
        /// Opens the workspace and selects its first project, which assumes the project list holds
        /// at least one entry once the path validates.
        /// </summary>
        public void setWorkSpace(string workSpacePath)
        {
            workSpace = new Project.WorkSpace(workSpacePath);
            if (workSpace.PathValidate() == false)
            {
                // A failed validation leaves projectManager, plateInfo and m_VesselInfo as they
                // were, which is null after the path constructor.
                return;
            }
            //Project 리스트의 첫번재 Project 선택

            selectProject(workSpace.ProjectList[0].Name);
        }

        /// <summary>
        /// Switches to the named project: it loads the project's ProjectManager, rebuilds the
        /// vessel geometry, selects the first plate point and attaches image counts to the points.
        /// plateInfo is created once and reused on later switches.
        /// </summary>
        public void selectProject(string projectName)
        {
            m_workSpaceName = projectName;

            //1)입력한 Project의 경로
            string projectPath = workSpace.getProjectPath(projectName);
            //2)입력한 Project의 정보 출력
            projectManager = new Project.ProjectManager(projectPath);
            //4)디쉬 최대 그림 Size
            if (plateInfo == null) plateInfo = new PlateInfo();

            //6)표시 되는 디쉬에 대한 정보
            m_VesselInfo = Draw.Plate.GetVesselPreviewInfo(plateInfo, projectManager.ProjectInfo.m_ZeroPoint, projectManager.ProjectInfo.m_VesselType, new Point(0, 0), m_PreviewPlateSize, new Point(0, 0), m_PreviewWellSize);



            // An empty point list leaves both selection indices at their previous values.
            if (projectManager.PlatePointList.Count > 0)
            {

                // The selection lookups below return the first point whose flag is set, so after
                // this they find index 0.
                projectManager.PlatePointList[0].bSelected = true;

                m_nSelectWellIndex = projectManager.PlatePointList[0].WellIndex;
                m_nSelectPointIndex = projectManager.PlatePointList[0].MoveIndex;

            }


            //Dialog 이미지가 촬영 되었는지
            if (projectManager.ProjectInfo.m_ImageInfo != null)
            {
                // An image entry only counts when bUsed is set. Its well is matched to points by
                // WellString, and within a matched point the first IMAGECOUNT whose POINTINDEX
                // equals the point's MoveIndex is attached. For example, an A01 entry with counts
                // for POINTINDEX 0 and 1 gives the A01 point with MoveIndex 1 the second record.
                foreach (Information.PROJECTIMAGEINFO index in projectManager.ProjectInfo.m_ImageInfo)
                {


                    if (index.bUsed == true)
                    {

                        foreach (Vessel.PlateInfo.Point Pindex in projectManager.PlatePointList)
                        {
                            if (Pindex.WellString == index.WEllINDEX)
                            {

                                foreach (Information.IMAGECOUNTINFO Cindex in index.IMAGECOUNT)
                                {

                                    if (Pindex.MoveIndex == Cindex.POINTINDEX)
                                    {

                                        Pindex.m_ImageCount = Cindex;
                                        // Stops at the first match, so a later count with the same
                                        // POINTINDEX cannot replace it.
                                        break;
                                    }
                                }
                            }

                        }
                    }

                }
            }
        }
        /// <summary>
        /// 현재 작업 중인 WELL의 이름을 가져옴
        /// . 예 : A01
        /// </summary>
        /// <returns>WELL 이름</returns>
        public string GetCurrentSeletedWellString()
        {
            // Returns the WellString of the first selected point, or null when no point is
            // selected; projectManager must already be loaded.
            return GetSelectedWellString(m_VesselInfo, projectManager.PlatePointList);
        }
        /// <summary>
        /// 선택되어 있는 WELL Index를 가져옴
        /// </summary>
        /// <returns>Well Index</returns>
        public int GetSelectedWellIndex()
        {
           // Returns the WellIndex of the first selected point, or -1 when no point is selected;
           // like the method above, it needs a loaded projectManager.
           return SelectedWellIndex(m_VesselInfo, projectManager.PlatePointList);
        }

        private int SelectedWellIndex(VesselInfo dishinfo, List<PlateInfo.Point> StagePoint)
        {
            foreach (PlateInfo.Point strPoint in StagePoint)
            {
                if (strPoint.bSelected == false)
                    continue;
                else
                    return strPoint.WellIndex;
            }

            return -1;
        }

        private static string GetSelectedWellString(VesselInfo dishinfo, List<PlateInfo.Point> StagePoint)
        {
            foreach (PlateInfo.Point strPoint in StagePoint)
            {
                if (strPoint.bSelected == false)
                    continue;
                else
                    return strPoint.WellString;
            }
            return null;
        }

        /// <summary>
        /// Returns the list position of the first selected point rather than its WellIndex. Unlike
        /// the lookups above, it returns -1 for an unloaded project instead of throwing.
        /// </summary>
        public int SelectedPointIndex()
        {
            if(projectManager == null || projectManager.PlatePointList == null)
                return -1;
            for (int i = 0; i < projectManager.PlatePointList.Count; i++)
            {
                if (projectManager.PlatePointList[i].bSelected)
                {
                    return i;
                }
            }
            return -1;
        }
        public int GetSelectedMoveIndex()
        {
            int pointIndex = SelectedPointIndex();
            if (pointIndex < 0)
                return -1;
            
            // pointIndex passed the check above, so this index is within the list.
            PlateInfo.Point selectPoint = projectManager.PlatePointList[pointIndex];

            return selectPoint.MoveIndex;
        }

        /// <summary>
        /// BackGround 이미지  보여지는 사이즈를 고려해서만들어진다.
        /// </summary>
        /// <param name="dishinfo">디쉬의 크기</param>
        /// <param name="size">배경이 보여질 사이즈</param>
        public void getVesselBackgroundImage(VesselInfo dishinfo, Size size, out Bitmap VesselBitmap)
        {
            // Draws from the stored m_VesselInfo and m_PreviewPlateSize, and creates a new bitmap
            // on each call.
            PlateBackgroundImageDraw(m_VesselInfo, m_PreviewPlateSize, out VesselBitmap);
        }

        /// <summary>
        /// Builds a point for every grid cell of the vessel, then paints a plate-sized bitmap. It
        /// draws a gray background, a white bordered plate area, letter labels down the left,
        /// number labels across the top and one outline per cell.
        /// </summary>
        private static void PlateBackgroundImageDraw(VesselInfo vesselInfo, Size plateSize, out Bitmap VesselBitmap)
        {
            #region Point Draw
            List<Vessel.PlateInfo.Point> pointList = new List<Vessel.PlateInfo.Point>();

            int nAddX = 0, nAddY = 0;
            for (int j = 0; j < vesselInfo.nY; j++)
            {
                nAddY = (int)(j * vesselInfo.DistanceY);

                for (int i = 0; i < vesselInfo.nX; i++)
                {
                    nAddX = (int)(i * vesselInfo.DistanceX);

                    // Points are numbered from 1 in row-major order: with nX = 12, the cell at j =
                    // 1, i = 2 gets 1*12 + 2 + 1 = 15. Positions are offsets from
                    // vesselInfo.Center by multiples of the distances, truncated to int.
                    Vessel.PlateInfo.Point OnePoint = new Vessel.PlateInfo.Point(vesselInfo.Center.X + nAddX, vesselInfo.Center.Y + nAddY, vesselInfo.ZPoint, j * vesselInfo.nX + i + 1, vesselInfo);

                    // Plate에 Point가 있는지 체크
                    OnePoint.bContain = true;
                    OnePoint.bSelected = true;

                    // bContain comes from ControlPlate.PlatePointContain for this vessel type and
                    // grid cell; the drawing loop below does not read it, so every cell is
                    // outlined.
                    OnePoint.bContain = ControlPlate.PlatePointContain(vesselInfo.VesselType, i, j);

                    pointList.Add(OnePoint.Clone() as PlateInfo.Point);
                }
            }
            #endregion



            VesselBitmap = new System.Drawing.Bitmap(plateSize.Width, plateSize.Height);                                      //ㄴ)Well - Text Size
            if (VesselBitmap != null)
            {
                System.Drawing.Color TextMarginColor = Color.Black;

                System.Drawing.Font font = new System.Drawing.Font("Segoe UI", 8.5f);
                // Well plates get black outlines and 12-point labels, or 8.5-point for WELL384.
                // Dishes get light gray outlines and 8.5-point labels, and any other type gets
                // gray outlines with 10.5-point labels.
                if (vesselInfo.VesselType == Information.VESSELTYPE.WELL6 || vesselInfo.VesselType == Information.VESSELTYPE.WELL8 ||
                    vesselInfo.VesselType == Information.VESSELTYPE.WELL12 || vesselInfo.VesselType == Information.VESSELTYPE.WELL24 ||
                    vesselInfo.VesselType == Information.VESSELTYPE.WELL48 || vesselInfo.VesselType == Information.VESSELTYPE.WELL96 || vesselInfo.VesselType == Information.VESSELTYPE.WELL96WH || vesselInfo.VesselType == Information.VESSELTYPE.WELL384)
                {
                    TextMarginColor = Color.Black;
                    font = new Font("Segoe UI", 12);
                    if (vesselInfo.VesselType == Information.VESSELTYPE.WELL384)
                        font = new Font("Segoe UI", 8.5f);
                }
                else if (vesselInfo.VesselType == Information.VESSELTYPE.DISH35 || vesselInfo.VesselType == Information.VESSELTYPE.DISH60 || vesselInfo.VesselType == Information.VESSELTYPE.DISH100)
                {
                    TextMarginColor = Color.FromArgb(200, 200, 200);
                    font = new Font("Segoe UI", 8.5f);
                }
                else
                {
                    TextMarginColor = Color.FromArgb(200, 200, 200);
                    font = new Font("Segoe UI", 10.5f);
                }

                using (System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(VesselBitmap))
                {
                    using (System.Drawing.Pen pen = new System.Drawing.Pen(TextMarginColor, 1))                                  //ㄴ)Well - Text Background
                    {
                        graph.Clear(Information.SoftwareInfo.DRALAREN_GRAY1);
                        graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                        // The white rectangle reaches 2 pixels past DrawPlateArea on every side,
                        // and the black border traces the same rectangle.
                        graph.FillRectangle(Brushes.White, vesselInfo.DrawPlateArea.X - 2, vesselInfo.DrawPlateArea.Y - 2, vesselInfo.DrawPlateArea.Width + 4, vesselInfo.DrawPlateArea.Height + 4);

                        graph.DrawRectangle(Pens.Black, vesselInfo.DrawPlateArea.X - 2, vesselInfo.DrawPlateArea.Y - 2, vesselInfo.DrawPlateArea.Width + 4, vesselInfo.DrawPlateArea.Height + 4);

                        foreach (Vessel.PlateInfo.Point point in pointList)
                        {
                            // Letter labels are drawn once per Column, taken from the Row 0
                            // points. Here Row picks the horizontal cell offset and Column the
                            // vertical one. The letters therefore run down the left margin,
                            // centred in the space left of DrawPlateArea and vertically on each
                            // cell.
                            if (point.Row == 0)
                            {
                                string strA = System.Convert.ToChar(((Int32)'A') + point.Column).ToString();
                                // For GLASS, columns 8 to 11 get no letter and later columns step
                                // back four letters, so column 12 is labelled I.
                                if(vesselInfo.VesselType == Information.VESSELTYPE.GLASS && point.Column > 7)
                                {
                                    if (point.Column > 7 &&point.Column < 12)
                                    {
                                        strA = "";
                                    }
                                    else
                                    strA = System.Convert.ToChar(((Int32)'A') + point.Column - 4).ToString(); 
                                }
                                SizeF textSize = graph.MeasureString(strA, font);
                                graph.DrawString(strA, font, Brushes.Black, (float)(vesselInfo.DrawPlateArea.X - textSize.Width) / 2 - 1, (float)(vesselInfo.DrawPlateArea.Y + vesselInfo.DrawVerticalDistance * point.Column + (((double)vesselInfo.DrawPlateRadiusY*2 - textSize.Height) / 2)));

                            }

                            // Number labels come from the Column 0 points, show Row + 1, and sit
                            // centred over each cell just above DrawPlateArea.
                            if (point.Column == 0)
                            {
                                string strTextVLine = ((int)(point.Row + 1)).ToString();
                                // DISH35 leaves rows 9 to 16 blank and numbers later rows as Row +
                                // 1 - 8, so row 17 shows 10. DISH60 leaves rows 13 to 16 blank and
                                // uses Row + 1 - 4, so row 17 shows 14.
                                if(vesselInfo.VesselType == Information.VESSELTYPE.DISH35 && point.Row > 8)
                                {
                                    if (point.Row > 8 && point.Row < 17)
                                        strTextVLine = "" ;
                                    else
                                    strTextVLine = ((int)(point.Row + 1 - 8)).ToString();
                                }
                                else if(vesselInfo.VesselType == Information.VESSELTYPE.DISH60 && point.Row>12)
                                {
                                    if (point.Row > 12 && point.Row < 17)
                                        strTextVLine = "";
                                    else
                                    strTextVLine = ((int)(point.Row + 1 - 4)).ToString();
                                }
                                SizeF textSize = graph.MeasureString(strTextVLine, font);
                                graph.DrawString(strTextVLine, font, Brushes.Black, (float)(vesselInfo.DrawPlateArea.X + vesselInfo.DrawHorizonDistance * point.Row + (((double)vesselInfo.DrawPlateRadiusX * 2 - textSize.Width) / 2)), (float)(vesselInfo.DrawPlateArea.Y - textSize.Height - 1));

                            }
                            // Well plates other than WELL384 get an ellipse inside the cell's
                            // 2*RadiusX by 2*RadiusY box; every other type, WELL384 included, gets
                            // that box drawn as a rectangle.
                            if (vesselInfo.VesselType == Information.VESSELTYPE.WELL6 || vesselInfo.VesselType == Information.VESSELTYPE.WELL8 ||
                                vesselInfo.VesselType == Information.VESSELTYPE.WELL12 || vesselInfo.VesselType == Information.VESSELTYPE.WELL24 ||
                                vesselInfo.VesselType == Information.VESSELTYPE.WELL48 || vesselInfo.VesselType == Information.VESSELTYPE.WELL96 || vesselInfo.VesselType == Information.VESSELTYPE.WELL96WH)
                            {
                                graph.DrawArc(pen, (float)(vesselInfo.DrawPlateArea.X + vesselInfo.DrawHorizonDistance * point.Row), (float)(vesselInfo.DrawPlateArea.Y + vesselInfo.DrawVerticalDistance * point.Column), (float)((double)vesselInfo.DrawPlateRadiusX * 2), (float)((double)vesselInfo.DrawPlateRadiusY * 2), 0, 360);
                            }
                            else
                            {
                                graph.DrawRectangle(pen,(float)(vesselInfo.DrawPlateArea.X + vesselInfo.DrawHorizonDistance * point.Row), (float)(vesselInfo.DrawPlateArea.Y + vesselInfo.DrawVerticalDistance * point.Column), (float)((double)vesselInfo.DrawPlateRadiusX * 2), (float)((double)vesselInfo.DrawPlateRadiusY * 2));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the image of the selected point: its well string and MoveIndex choose the folders,
        /// and the channel and cycle choose the file. With no selection, the well is null and the
        /// point is -1, which still format into a path.
        /// </summary>
        public byte[] GetImage(Information.CHANNEL channel,int indexOfCycle)
        {
            byte[] bufferd;
            string wellString = GetCurrentSeletedWellString();
            int movingIndex = GetSelectedMoveIndex();
            string ImageSelectPath = GetImagePath(channel, wellString,movingIndex,indexOfCycle);
            BitmapHandler.Handler.GetBitmapBuffer(ImageSelectPath, out bufferd);
            return bufferd;
        }
        public byte[] GetImage(Information.CHANNEL channel, string well,int point, int indexOfCycle)
        {
            // An nDivide of 1 returns the buffer unscaled.
            return GetImage(channel, well, point, indexOfCycle, 1);
        }
        /// <summary>
        /// Keeps every nDivide-th pixel in both directions without averaging, and nDivide must be
        /// positive. The returned buffer carries no dimensions, so the caller must work out the
        /// (Width / nDivide) by (Height / nDivide) size itself.
        /// </summary>
        public byte[] GetImage(Information.CHANNEL channel, string well, int point, int indexOfCycle, int nDivide)
        {
            byte[] bufferd = null;
            string ImageSelectPath = GetImagePath(channel, well,point,indexOfCycle);

            Size size= BitmapHandler.Handler.GetBitmapBuffer(ImageSelectPath, out bufferd);

            // A null buffer from GetBitmapBuffer is returned as it is.
            if(bufferd !=null&&nDivide!=1)
            {
                // Reads 3 bytes per pixel, with rows Width*3 bytes apart and no padding. For 1000
                // by 750 and nDivide 4, the result is 250 by 187 pixels, 140250 bytes; source
                // pixel (8, 4) at byte 12000 + 24 = 12024 lands at 750 + 6 = 756.
                byte[] bufferShink = new byte[size.Width / nDivide * 3 * (size.Height / nDivide)];
                for(int j = 0;j<size.Height / nDivide * nDivide;j++)
                {
                    if ((j % nDivide) != 0)
                    {
                        continue;
                    }
                    for(int i =0;i<size.Width / nDivide * nDivide;i++)
                    {
                        if ((i % nDivide) != 0)
                        {
                            continue;
                        }
                        int index = j*size.Width*3+i*3;
                        // When Width or Height is not a multiple of nDivide, the remaining columns
                        // or rows are not visited, so each kept pixel stays in its scaled row.
                        int setIndex = (j/nDivide)*((size.Width/nDivide))*3+(i/nDivide)*3;
                        bufferShink[setIndex] = bufferd[index];
                        bufferShink[setIndex + 1] = bufferd[index + 1];
                        bufferShink[setIndex + 2] = bufferd[index + 2];
                    }

                }
                bufferd = bufferShink.Clone() as byte[];
                bufferShink = null;
            }
            return bufferd;
        }

        /// <summary>
        /// Builds the file path for one image. The channel must convert to 0 to 3 to index the
        /// folder-name array, and the cycle is zero-padded to five digits and followed by the
        /// suffix for the project's image format.
        /// </summary>
        private string GetImagePath(Information.CHANNEL channel, string well, int point, int indexOfCycle)
        {
            // The leading backslash here supplies the separator after the well folder, so the path
            // format puts nothing between the well and this part.
            string strPointPath = string.Format("{0} {1}", "\\POINT", point.ToString("00000"));

            string cycleString = indexOfCycle.ToString("00000")+Information.IMAGEFORMATSTRING.GetImageFormatString(projectManager.ProjectInfo.m_ImageFormat);

            // The path takes the form <project>\<well>\POINT <point>\<channel>\<cycle><format>.
            // For example, well A01, point 1, cycle 3 gives ...\A01\POINT 00001\<channel>\00003
            // followed by the format suffix.
            // The channel folder is named here: CHANNEL has several names per value, so its ToString may give another.
            string ImageSelectPath = string.Format("{0}\\{1}{2}\\{3}\\{4}", projectManager.getProjectPath(), well, strPointPath, new[] { "BRIGHT", "GFP", "RFP", "DAPI" }[(int)channel],cycleString);//A01:P00001:Well A11 Image FileList [0] OISE00001

            return ImageSelectPath;
        }
    }
}
