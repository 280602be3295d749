    /*
     * Reads navigation data from a TextAsset's bytes into three public arrays. The file holds
     * three sections in order, each starting with an int32 count: vertices as three floats each,
     * triangle indices as uint32 values, then per-triangle layer values as uint32. Values are
     * stored as read, with no scaling.
     */
    using UnityEngine;
    using System.IO;

    /// <summary>
    /// 解析对应地图的寻路信息
    /// </summary>
    public class NavMeshParser
    {
        // 寻路顶点信息
        public Vector3[] vertices;

        // 寻路三角面片的顶点索引，每三个索引对应三角形的三个顶点
        public uint[] indices;

        // 指定寻路三角面的高度层级面片信息 层高信息会影响AI的寻路
        public uint[] layers;

        // 构造函数
        public NavMeshParser()
        {

        }


        /// <summary>
        /// 解析NavMesh信息
        /// 存储会使用content/scripts/map/LabLab.navmesh
        /// </summary>
        /// <param name="navMeshFile"></param>
        public void ParserNavMesh(TextAsset navMeshFile)
        {
            // The reader must follow the section order exactly, since no counts or positions are
            // checked.
            Stream fs = new MemoryStream(navMeshFile.bytes);
            BinaryReader br = new BinaryReader(fs);
            //使用2进制方式读取二进制数据文件

            // 解析顶点
            int vCount = (int)br.ReadInt32();
            vertices = new Vector3[vCount];
            for (int i = 0; i < vCount; i++)
            {
                float x = br.ReadSingle();
                float y = br.ReadSingle();
                float z = br.ReadSingle();
                vertices[i] = new Vector3(x, y, z);
            }

            // 解析索引
            int iCount = (int)br.ReadInt32();
            indices = new uint[iCount];
            for (int i = 0; i < iCount; i++)
            {
                indices[i] = br.ReadUInt32();
            }

            //解析高度层级信息
            int levelCount = br.ReadInt32();
            layers = new uint[levelCount];
            for (int j = 0; j < levelCount; j++)
            {
                uint level = br.ReadUInt32();
                layers[j] = level;
            }

            br.Close();
            fs.Close();
        }
    
    
    }
