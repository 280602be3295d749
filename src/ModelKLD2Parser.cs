/*
 * Reads a KLD version 2 binary model from a TextAsset and turns it into a Unity Mesh, a material
 * list, bone Transforms, bone tags and animation clips. ParseMeshAndMaterials checks the header,
 * then ParseChunks walks the top-level chunks and hands mesh sub-chunks to ReadSubMeshChunk, which
 * appends into shared per-vertex lists and one index list per submesh. Chunk order matters: skin
 * data sizes itself from the positions already read, index offsets come from the running vertex
 * count, and animation curves need the bones chunk first. Positions, bounds, translations and
 * matrix translations are divided by 100 on read.
 */
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq;


public class ModelKLD2Parser
{
    /// <summary>
    /// Compression type codes; the header check accepts only 0, so only uncompressed payloads
    /// parse.
    /// </summary>
    public const uint UNCOMPRESSED = 0;
    public const uint ZLIB = 1;
    public const uint LZMA = 2;

    /// <summary>
    /// Working lists filled by the chunk readers and uploaded to the mesh at the end; the
    /// per-vertex lists are expected to line up index for index.
    /// </summary>
    private List<Vector3> vertices = new List<Vector3>();
    private List<Vector3> normals = new List<Vector3>();
    private List<Vector4> tangents = new List<Vector4>();
    private List<Vector2> uvs1 = new List<Vector2>();
    private List<Vector2> uvs2 = new List<Vector2>();
    private List<Color> colors = new List<Color>();
    /// <summary>
    /// Stays null unless a skin chunk is read, and the mesh then gets null bone weights.
    /// </summary>
    private List<BoneWeight> boneWeights;
    /// <summary>
    /// Stays null unless a bones chunk is read; one entry is added per bone, in bone order.
    /// </summary>
    private List<Matrix4x4> bindPoses;
    /// <summary>
    /// One index list per submesh, added in the order the index chunks appear, so indices[i] pairs
    /// with materials[i].
    /// </summary>
    private List<List<int>> indices = new List<List<int>>();

    // Output of parsing
    public string name;
    /// <summary>
    /// Created by ReadBoneChunk; an animation chunk reads bones.Count, so bones must be parsed
    /// before any animation.
    /// </summary>
    public List<Transform> bones;
    public List<BoneTag> boneTags;
    public List<AnimClipData> animClips = new List<AnimClipData>();
    public Mesh mesh;
    public List<SimpleMaterial> materials;

    // Bounds
    private float minX;
    /// <summary>
    /// Filled only by the BOUNDS chunk; without one, all six stay 0 and the mesh gets zero-size
    /// bounds at the origin.
    /// </summary>
    private float maxX;
    private float minY;
    private float maxY;
    private float minZ;
    private float maxZ;

    private uint numJoints;
    /// <summary>
    /// Running count of positions read so far, added to every index so that all submeshes address
    /// one shared vertex list.
    /// </summary>
    private int indicesIndex;

    public int useCount;

    /// <summary>
    /// Static, so it switches deduplication for every parser instance at once.
    /// </summary>
    public static bool enabledOptimiMesh = false;

    /// <summary>
    /// Header layout: bytes 0 to 2 are skipped, byte 3 is the version, byte 4 the compression type,
    /// bytes 5 to 7 are skipped, and bytes 8 to 11 hold the payload length. For a 1012-byte file
    /// the payload starts at 12, so the stored length must be 1000.
    /// </summary>
    public void ParseMeshAndMaterials(TextAsset model)
    {
        Utils.Assert(model != null, "Model :" + model.name + " not exist.");
        mesh = new Mesh();
        materials = new List<SimpleMaterial>();

        Stream ms = new MemoryStream(model.bytes);
        BinaryReader br = new BinaryReader(ms);
        long nBytes = model.bytes.Length;

        // Seek from 3rd bytes
        br.BaseStream.Position = 3;
        uint version = br.ReadByte();
        int compressed = br.ReadByte();
        br.BaseStream.Position += 3;
        long nCompressedBytes = br.ReadUInt32();
        long nExpectedBytes = nBytes - br.BaseStream.Position;

        Utils.Assert(version == 2, "KLD version not match");
        Utils.Assert((long)compressed == 0, "KLD compressed type not supported for now.");
        Utils.Assert(nExpectedBytes == nCompressedBytes, "KLD format incorrect.");

        // Chunks must be fully parsed before deduplication and the color fix-up, since both work
        // on the filled lists.
        ParseChunks(br, nBytes);
        OptimiMesh();
        // Matches the color count to the vertex count: with 100 vertices and 90 colors, 10 opaque
        // white colors are appended; with 120 colors, only the first 100 are kept. An empty color
        // list is left empty.
        if(colors.Count != vertices.Count && colors.Count > 0)
        {
            Debug.LogWarning("in model " + model.name + ", total vertices is:" + vertices.Count + ", total colors is:" + colors.Count);
            if(colors.Count < vertices.Count)
            {
                int lackNums = vertices.Count - colors.Count;
                for(int i = 0; i < lackNums; i++)
                {
                    colors.Add(new Color(1, 1, 1, 1));
                }
            }
            else
            {
                colors = colors.GetRange(0, vertices.Count);
            }

        }

        // One submesh per MESH_PROPERTIES chunk; the loop below reads indices[i] for each
        // material, so there must be at least as many index chunks as materials.
        mesh.subMeshCount = materials.Count;
        mesh.vertices = vertices.ToArray();
        mesh.normals = normals.ToArray();
        mesh.tangents = tangents.ToArray();
        mesh.uv = uvs1.ToArray();
        mesh.uv2 = uvs2.ToArray();
        mesh.colors = colors.ToArray();
        mesh.boneWeights = boneWeights == null ? null : boneWeights.ToArray();
        mesh.bindposes = bindPoses == null ? null : bindPoses.ToArray();

        for (int i = 0; i < materials.Count; i++)
        {
            mesh.SetIndices(indices[i].ToArray(), MeshTopology.Triangles, i);
        }

        // Runs when no normals chunk supplied data, deriving normals from the triangles just set.
        if (mesh.normals == null || mesh.normals.Length == 0)
        {
            mesh.RecalculateNormals();
        }

        // Center is the midpoint and size is the extent: minX -1 and maxX 3 give center x 1 and
        // size x 4.
        mesh.bounds = new Bounds(new Vector3((minX + maxX) / 2, (minY + maxY) / 2, (minZ + maxZ) / 2), new Vector3(maxX - minX, maxY - minY, maxZ - minZ));

        // The working lists are released once the mesh holds copies, so each instance parses one
        // model only.
        vertices = null;
        indices = null;
        normals = null;
        tangents = null;
        uvs1 = null;
        uvs2 = null;
        colors = null;
        boneWeights = null;
        bindPoses = null;

        br.Close();
        ms.Close();
    }

    /// <summary>
    /// 由于模型文件的数据为模型原数据的直接映射，比如施放者的模型文件就包含了2件衣服，1个翅膀，1顶帽子
    /// 导致面片顶点数和颜色，纹理都有很多重复，占用大量内存。实际还是由于策划的导出模型方式问题。
    /// 
    /// 暂时增加优化逻辑处理。
    /// 
    /// 可能导致顶点混乱的bug，暂不开启该功能
    /// 
    /// 优化思路： 清除以下完全相同项：
    /// indices;     // 索引
    /// vertices;    // 顶点坐标信息
    /// uvs1, uvs2;  // 纹理坐标信息
    /// 以下非顶点独立信息无需清除：（但是可以统计数量进行读取和使用时的优化）
    /// normals;     // 法线
    /// colors;      // 顶点颜色
    /// boneWeights; // 蒙皮权重
    /// bindPoses;   // 绑定动画骨骼信息
    /// 
    /// </summary>
    private void OptimiMesh()
    {
        // When enabled, maps each (position, uv1, uv2) triple to the first vertex index seen with
        // it, points later triangle corners with the same triple at that first index, and records
        // the replaced index for removal. Every indexed vertex needs an entry in both uvs1 and
        // uvs2.
        if (!enabledOptimiMesh)
            return;

        // 1、查找重复项
        Dictionary<Vector3, Dictionary<Vector2, Dictionary<Vector2, int>>> finds = new Dictionary<Vector3, Dictionary<Vector2, Dictionary<Vector2, int>>>();
        List<int> removeIndexs = new List<int>();
        for (int i = 0; i < indices.Count; i++)
        {
            List<int> index = indices[i];

            // vertex fan-in
            for (int j = 0; j < index.Count; j++)
            {
                int idx = index[j];
                Vector3 positon = vertices[idx];
                Vector2 uv1 = uvs1[idx];
                Vector2 uv2 = uvs2[idx];

                // 匹配查找第一层：vertices;    // 顶点坐标信息
                if (finds.ContainsKey(positon))
                {
                    Dictionary<Vector2, Dictionary<Vector2, int>> uv1s = finds[positon];

                    // 匹配查找第二层：uvs1;  // 纹理1坐标信息
                    if (uv1s.ContainsKey(uv1))
                    {
                        Dictionary<Vector2, int> uv2s = uv1s[uv1];

                        // 匹配查找第二层：uvs2;  // 纹理2坐标信息
                        if (uv2s.ContainsKey(uv2))
                        {
                            // 已有同顶点，使用最先定义的那
                            int newIdx = uv2s[uv2];
                            // The corner is redirected here; the old vertex is recorded only once,
                            // even when several corners shared it.
                            index[j] = newIdx;

                            // 登记以便之后替换和清空最末记录
                            if (idx != newIdx)
                            {
                                if (!removeIndexs.Contains(idx))
                                    removeIndexs.Add(idx);
                            }
                        }
                        else
                        {
                            // 同坐标全新纹理点，创建，索引不变
                            uv2s.Add(uv2, idx);
                        }
                    }
                    else
                    {
                        // 同坐标新纹理1点，创建，索引不变
                        Dictionary<Vector2, int> _uv2s = new Dictionary<Vector2, int>();
                        _uv2s.Add(uv2, idx); // 底层纹理2数据中索引存储下标
                        uv1s.Add(uv1, _uv2s);// 中层纹理1数据中顶点存储
                    }
                }
                else
                {
                    // 全新坐标点，创建，索引不变
                    Dictionary<Vector2, int> _uv2s = new Dictionary<Vector2, int>();
                    _uv2s.Add(uv2, idx); // 底层纹理2数据中索引存储下标
                    Dictionary<Vector2, Dictionary<Vector2, int>> _uv1s = new Dictionary<Vector2, Dictionary<Vector2, int>>();
                    _uv1s.Add(uv1, _uv2s);
                    finds.Add(positon, _uv1s); // 顶点数据中纹理1数据存在
                }
            }
        }


        // 1、排序
        removeIndexs.Sort();

        // 2、删掉完全相同项
        for (int i = removeIndexs.Count - 1; i >= 0; i--)
        {
            // Removals run from the highest index down, so a removal never shifts an index still
            // waiting to be removed. Every triangle index above the removed one drops by one:
            // removing 5 and then 2 turns index 7 into 6 and then 5.
            int removeIndex = removeIndexs[i];

            vertices.RemoveAt(removeIndex);
            // Optional lists are trimmed only when they hold data; an empty list is left as it is.
            if (normals != null && normals.Count > 0)
                normals.RemoveAt(removeIndex);
            if (tangents != null && tangents.Count > 0)
                tangents.RemoveAt(removeIndex);
            if (uvs1 != null && uvs1.Count > 0)
                uvs1.RemoveAt(removeIndex);
            if (uvs2 != null && uvs2.Count > 0)
                uvs2.RemoveAt(removeIndex);
            if (colors != null && colors.Count > 0)
                colors.RemoveAt(removeIndex);

            // patch 索引位置
            for (int j = 0; j < indices.Count; j++)
            {
                List<int> index = indices[j];

                if (index != null && index.Count > 0)
                {
                    for (int k = 0; k < index.Count; k++)
                    {
                        if (index[k] > removeIndex)
                        {
                            index[k]--;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads top-level chunks back to back and stops only when the stream position lands exactly on
    /// totalBytes.
    /// </summary>
    private void ParseChunks(BinaryReader br, long totalBytes)
    {
        // Read chunks
        while (true)
        {
            // Each chunk header is 6 bytes, a uint16 id and then a uint32 payload size; localEnd
            // marks where the payload ends.
            Chunk c = ReadChunk(br);
            // Calculate local end based on initial position and chunk size
            long localEnd = br.BaseStream.Position + c.size;
            switch (c.id)
            {
                case (int)ChunkIDKLD2.MESH:
                    ReadSubMeshChunk(br, localEnd);
                    break;
                case (int)ChunkIDKLD2.BOUNDS:
                    // Reads a fixed six floats and does not use the chunk size.
                    ReadBounds(br);
                    break;
                case (int)ChunkIDKLD2.BONES:
                    ReadBoneChunk(br, localEnd);
                    break;
                case (int)ChunkIDKLD2.BONE_TAGS:
                    ReadBoneTagChunk(br, localEnd);
                    break;
                case (int)ChunkIDKLD2.ANIMATIONS:
                    ReadAnimationChunk(br, localEnd);
                    break;
                default:
                    // Unknown top-level chunks are skipped whole using their size.
                    br.BaseStream.Position += c.size;
                    break;
            }
            // Verify complete
            long nBytesLeft = totalBytes - br.BaseStream.Position;
            if (nBytesLeft == 0)
                break;
        }
    }

    private Chunk ReadChunk(BinaryReader br)
    {
        return new Chunk(br.ReadUInt16(), br.ReadUInt32());
    }



    /// <summary>
    /// Reads nested chunks until the parent mesh chunk's end. Property and skin chunks read their
    /// own fields and do not use the chunk size; the rest derive their element counts from it, and
    /// unknown ids are skipped.
    /// </summary>
    private void ReadSubMeshChunk(BinaryReader br, long curEnd)
    {
        while (br.BaseStream.Position < curEnd)
        {
            // Read chunk header info
            Chunk c = ReadChunk(br);


            switch (c.id)
            {
                case (int)ChunkIDKLD2.MESH_PROPERTIES:
                    ReadPropertyChunk(br);
                    break;

                case (int)ChunkIDKLD2.MESH_INDICES:
                    ReadIndexChunk(br, c.size);
                    break;

                // position
                case (int)ChunkIDKLD2.MESH_POSITIONS:
                    ReadPositionChunk(br, c.size);
                    break;

                // UVs
                case (int)ChunkIDKLD2.MESH_UVS:
                    ReadUVChunk(br, c.size);
                    break;

                case (int)ChunkIDKLD2.MESH_UV2S:
                    ReadSecondaryUVChunk(br, c.size);
                    break;

                // Vertex Colors
                case (int)ChunkIDKLD2.MESH_COLORS:
                    ReadColorChunk(br, c.size);
                    break;

                // Normal
                case (int)ChunkIDKLD2.MESH_NORMALS:
                    ReadNormalChunk(br, c.size);
                    break;

                // Skin weights
                case (int)ChunkIDKLD2.MESH_SKIN:
                    ReadSkinChunk(br);
                    break;

                default:
                    br.BaseStream.Position += c.size;
                    break;
            }
        }
    }


    /// <summary>
    /// Six floats, all minimums first and then all maximums, scaled down by 100 like the positions.
    /// </summary>
    private void ReadBounds(BinaryReader br)
    {
        minX = br.ReadSingle() / 100.0f;
        minY = br.ReadSingle() / 100.0f;
        minZ = br.ReadSingle() / 100.0f;
        maxX = br.ReadSingle() / 100.0f;
        maxY = br.ReadSingle() / 100.0f;
        maxZ = br.ReadSingle() / 100.0f;
    }



    /// <summary>
    /// Each call adds one material, and so one submesh. The texture name has a one-byte length
    /// counted in characters; the flags and values follow in a fixed order. A nonzero alpha
    /// threshold turns on alpha testing.
    /// </summary>
    private void ReadPropertyChunk(BinaryReader br)
    {
        SimpleMaterial material = new SimpleMaterial();
        ushort len = br.ReadByte();
        material.textureName = new string(br.ReadChars(len));
        material.smooth = br.ReadBoolean();
        material.repeat = br.ReadBoolean();
        material.mipmap = br.ReadBoolean();
        material.alpha = br.ReadSingle();
        material.alphaBlending = br.ReadBoolean();
        material.alphaPremultiplied = br.ReadBoolean();
        material.alphaThreshold = br.ReadSingle();
        material.blendMode = br.ReadByte();
        material.bothSides = br.ReadBoolean();
        material.hasAlphaTest = material.alphaThreshold != 0.0f;
        materials.Add(material);
    }

    /// <summary>
    /// Each triangle is three uint16 values, 6 bytes. A size of 600 gives 100 triangles and 300
    /// indices. If 50 positions were read before this chunk, a stored 0 becomes 50.
    /// </summary>
    private void ReadIndexChunk(BinaryReader br, uint size)
    {
        uint numIndices = size / 6;
        List<int> index = new List<int>();
        for (uint i = 0; i < numIndices; ++i)
        {
            index.Add(br.ReadUInt16() + indicesIndex);
            index.Add(br.ReadUInt16() + indicesIndex);
            index.Add(br.ReadUInt16() + indicesIndex);
        }
        indices.Add(index);
    }



    /// <summary>
    /// 12 bytes per position (three floats), each divided by 100; the count then advances the index
    /// offset for later index chunks.
    /// </summary>
    private void ReadPositionChunk(BinaryReader br, uint size)
    {
        uint len = size / 12;
        for (uint i = 0; i < len; ++i)
        {
            vertices.Add(new Vector3(br.ReadSingle() / 100.0f, br.ReadSingle() / 100.0f, br.ReadSingle() / 100.0f));
        }
        indicesIndex += (int)len;
    }

    /// <summary>
    /// Three floats per normal, without scaling.
    /// </summary>
    private void ReadNormalChunk(BinaryReader br, uint size)
    {
        uint len = size / 12;
        for (uint i = 0; i < len; ++i)
        {
            normals.Add(new Vector3(br.ReadSingle(), br.ReadSingle(), br.ReadSingle()));
        }
    }


    private void ReadTangentChunk(BinaryReader br, uint size)
    {
        uint len = size / 12;
        for (uint i = 0; i < len; ++i)
        {
            tangents.Add(new Vector4(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle()));
        }
    }

    /// <summary>
    /// Three bytes per color, mapped to 0..1 with alpha fixed at 1: bytes 255, 128, 0 give about
    /// (1, 0.502, 0, 1).
    /// </summary>
    private void ReadColorChunk(BinaryReader br, uint size)
    {
        uint numColours = size / 3;
        for (uint i = 0; i < numColours; ++i)
        {
            colors.Add(new Color(br.ReadByte() / 255f, br.ReadByte() / 255f, br.ReadByte() / 255f, 1.0f));
        }
    }
    /// <summary>
    /// Two floats per UV, with V flipped: a stored V of 0.25 becomes 0.75.
    /// </summary>
    private void ReadUVChunk(BinaryReader br, uint size)
    {
        uint numTexC = size / 8;
        for (uint i = 0; i < numTexC; ++i)
        {
            uvs1.Add(new Vector2(br.ReadSingle(), 1.0f - br.ReadSingle()));
        }
    }
    private void ReadSecondaryUVChunk(BinaryReader br, uint size)
    {
        uint numTexC = size / 8;
        for (uint i = 0; i < numTexC; ++i)
        {
            uvs2.Add(new Vector2(br.ReadSingle(), 1.0f - br.ReadSingle()));
        }
    }

    /// <summary>
    /// After a leading byte, each vertex read so far has a one-byte influence count followed by
    /// (byte bone index, float weight) pairs. The pairs fill slots 0 to 3 in order. Positions must
    /// come before this chunk, because the vertex count is taken from them.
    /// </summary>
    private void ReadSkinChunk(BinaryReader br)
    {
        int nBindings = br.ReadByte();
        int nVertices = vertices.Count;

        // A new skin chunk replaces any weights read earlier.
        boneWeights = new List<BoneWeight>();
        for (uint i = 0; i < nVertices; i++)
        {
            uint b = br.ReadByte();
            BoneWeight w = new BoneWeight();
            int i2 = 0;
            for (uint j = 0; j < b; ++j) 
            {
                if(i2==0)
                {
                    w.boneIndex0 = (int)br.ReadByte();
                    w.weight0 = br.ReadSingle();
                }
                else if(i2==1)
                {
                    w.boneIndex1 = (int)br.ReadByte();
                    w.weight1 = br.ReadSingle();
                }
                else if(i2==2)
                {
                    w.boneIndex2 = (int)br.ReadByte();
                    w.weight2 = br.ReadSingle();
                }
                else if(i2==3)
                {
                    w.boneIndex3 = (int)br.ReadByte();
                    w.weight3 = br.ReadSingle();
                }
                ++i2;
            }
            boneWeights.Add(w);
        }
    }


    /// <summary>
    /// Each tag is a uint16 name length, the name, a one-byte bone id and a 48-byte matrix,
    /// repeated until the chunk ends.
    /// </summary>
    private void ReadBoneTagChunk(BinaryReader br, long curEnd)
    {
        boneTags = new List<BoneTag>();
        while (br.BaseStream.Position < curEnd)
        {
            ushort nameLen = br.ReadUInt16();
            string name = new string(br.ReadChars(nameLen));
            int boneId = (int)br.ReadByte();
            Matrix4x4 mat = ReadMatrixRawData(br);

            BoneTag tag = new BoneTag();
            tag.name = name;
            tag.boneId = boneId;
            tag.matrix = mat;
            // boneTag无需设置任何父子关系
            boneTags.Add(tag);
        }
    }

    /// <summary>
    /// Each bone is a one-byte name length, the name, a parent byte and a matrix, and a GameObject
    /// is created for every bone. The stored matrix is kept as the bind pose; its inverse is taken
    /// as the bone's world transform, and the parent's inverted world matrix turns that into a
    /// local position and rotation.
    /// </summary>
    private void ReadBoneChunk(BinaryReader br, long curEnd)
    {
        bones = new List<Transform>();
        bindPoses = new List<Matrix4x4>();

        while (br.BaseStream.Position < curEnd)
        {
            int nameLen = br.ReadByte();
            string boneName = new string(br.ReadChars(nameLen));
            GameObject go = new GameObject(boneName);
            Transform transform = go.transform;
            transform.name = boneName;
            // The parent is stored plus one, so byte 0 means no parent and byte 3 means bones[2];
            // a parent must appear before its children.
            sbyte index = (sbyte)(br.ReadByte() - 1);

            if (index == -1)
            {
                transform.parent = null;
            }
            else
            {
                transform.parent = bones[index];
            }

            // Get the meat
            Matrix4x4 boneMatrix = ReadMatrixRawData(br);
            Matrix4x4 localSpaceBoneMatrix = transform.parent == null ? boneMatrix.inverse : transform.parent.localToWorldMatrix.inverse * boneMatrix.inverse;
            transform.localPosition = localSpaceBoneMatrix.GetColumn(3);
            transform.localRotation = Utils.QuaternionFromMatrix(localSpaceBoneMatrix);
            bones.Add(transform);
            bindPoses.Add(boneMatrix);
        }
    }

    /// <summary>
    /// A header with the name, a looping flag and a one-byte frame rate, followed by frames until
    /// the chunk ends. Each frame holds, for every bone in order, a translation and a quaternion,
    /// 28 bytes per bone. Frame n is keyed at n / frameRate seconds: at 30 fps, frame 15 is 0.5 s.
    /// </summary>
    private void ReadAnimationChunk(BinaryReader br, long curEnd)     // AnimationClip Chunk
    {
        AnimClipData anim = new AnimClipData();
        // name length
        int nameLen = (int)br.ReadByte();
        anim.name = new string(br.ReadChars(nameLen));
        anim.looping = br.ReadBoolean();
        anim.frameRate = (int)br.ReadByte();

        int boneCount = bones.Count;
        AnimationCurve[] translateX = new AnimationCurve[boneCount];
        AnimationCurve[] translateY = new AnimationCurve[boneCount];
        AnimationCurve[] translateZ = new AnimationCurve[boneCount];
        AnimationCurve[] quaX = new AnimationCurve[boneCount];
        AnimationCurve[] quaY = new AnimationCurve[boneCount];
        AnimationCurve[] quaZ = new AnimationCurve[boneCount];
        AnimationCurve[] quaW = new AnimationCurve[boneCount];


        for (int i = 0; i < boneCount; i++)
        {
            translateX[i] = new AnimationCurve();
            translateY[i] = new AnimationCurve();
            translateZ[i] = new AnimationCurve();

            quaX[i] = new AnimationCurve();
            quaY[i] = new AnimationCurve();
            quaZ[i] = new AnimationCurve();
            quaW[i] = new AnimationCurve();
        }

        int frame = 0;

        while (br.BaseStream.Position < curEnd)
        {
            float time = (float)frame / anim.frameRate;

            for (int i = 0; i < boneCount; i++)
            {
                Vector3 t = ReadTranslation(br);
                Quaternion q = ReadOrientation(br);

                translateX[i].AddKey(time, t.x);
                translateY[i].AddKey(time, t.y);
                translateZ[i].AddKey(time, t.z);

                quaX[i].AddKey(time, q.x);
                quaY[i].AddKey(time, q.y);
                quaZ[i].AddKey(time, q.z);
                quaW[i].AddKey(time, q.w);
            }

            frame++;
        }

        anim.clip = new AnimationClip();
        // A looping clip gets WrapMode.Loop; otherwise it gets WrapMode.Default.
        anim.clip.wrapMode = anim.looping ? WrapMode.Loop : WrapMode.Default;
        for (int boneIndex = 0; boneIndex < boneCount; boneIndex++)
        {
            // Curves are bound by the bone's hierarchy path, so they drive the Transforms created
            // by ReadBoneChunk.
            string path = Utils.GetBonePath(bones[boneIndex]);

            anim.clip.SetCurve(path, typeof(Transform), "localPosition.x", translateX[boneIndex]);
            anim.clip.SetCurve(path, typeof(Transform), "localPosition.y", translateY[boneIndex]);
            anim.clip.SetCurve(path, typeof(Transform), "localPosition.z", translateZ[boneIndex]);

            anim.clip.SetCurve(path, typeof(Transform), "localRotation.x", quaX[boneIndex]);
            anim.clip.SetCurve(path, typeof(Transform), "localRotation.y", quaY[boneIndex]);
            anim.clip.SetCurve(path, typeof(Transform), "localRotation.z", quaZ[boneIndex]);
            anim.clip.SetCurve(path, typeof(Transform), "localRotation.w", quaW[boneIndex]);
        }

        animClips.Add(anim);
    }

    private Vector3 ReadTranslation(BinaryReader br)
    {
        return new Vector3
        {
            x = br.ReadSingle() / 100.0f,
            y = br.ReadSingle() / 100.0f,
            z = br.ReadSingle() / 100.0f
        };
    }

    private Quaternion ReadOrientation(BinaryReader br)
    {
        return new Quaternion
        {
            x = br.ReadSingle(),
            y = br.ReadSingle(),
            z = br.ReadSingle(),
            w = br.ReadSingle()
        };
    }

    /// <summary>
    /// Twelve floats in column order: three rotation columns, then the translation scaled down by
    /// 100. The bottom row is fixed at 0, 0, 0, 1.
    /// </summary>
    private Matrix4x4 ReadMatrixRawData(BinaryReader br)
    {
        Matrix4x4 matrix = new Matrix4x4();
        matrix.m00 = br.ReadSingle(); matrix.m10 = br.ReadSingle(); matrix.m20 = br.ReadSingle(); matrix.m30 = 0;
        matrix.m01 = br.ReadSingle(); matrix.m11 = br.ReadSingle(); matrix.m21 = br.ReadSingle(); matrix.m31 = 0;
        matrix.m02 = br.ReadSingle(); matrix.m12 = br.ReadSingle(); matrix.m22 = br.ReadSingle(); matrix.m32 = 0;
        matrix.m03 = br.ReadSingle() / 100.0f; matrix.m13 = br.ReadSingle() / 100.0f; matrix.m23 = br.ReadSingle() / 100.0f; matrix.m33 = 1;

        return matrix;
    }

    // Destroy all the referenced resources
    public void Dispose()
    {
        // Only the mesh is destroyed here; the bone GameObjects and animation clips are left
        // alone.
        if (mesh != null)
        {
            UnityEngine.Object.Destroy(mesh);
            mesh = null;
        }
        materials = null;
    }
}
