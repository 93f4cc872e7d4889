/*
 * Widens letter spacing on a UI Text by shifting each character's vertices right by _textSpacing
 * times the character's position within its line. It reads the triangle-list vertex stream, with 6
 * vertices per character, splits the text on newlines into Line ranges over that stream, and
 * writes the moved vertices back into the helper's 4-vertex quads. The Line ranges make the offset
 * restart at zero on each line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/TextSpacing")]
public class TextSpacing : BaseMeshEffect
{
    /// <summary>
    /// 每个文本左右间距
    /// </summary>
    public float _textSpacing = 1.0f;

    /// <summary>
    /// 重写父类和文本间距计算（）
    /// </summary>
    /// <param name="vh"></param>
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive() || vh.currentVertCount == 0)
        {
            return;
        }

        // 获取文本组件
        Text text = GetComponent<Text>();
        if (text == null)
        {
            Debug.LogError("Missing Text component");
            return;
        }

        // 获取到text 所有的vertices（包含文本的左下角，右上角，左上角，左下角 ）
        List<UIVertex> vertexList = new List<UIVertex>();
        vh.GetUIVertexStream(vertexList);

        int count = vh.currentIndexCount;
        // 拆分文本按换行符 返回数组
        string[] lines = text.text.Split('\n');
        // 实例化每行文本（每一个包含起始位置）
        Line[] allLines = new Line[lines.Length];

        // 一个文本 字符间距 = 4 个 vertex 的中心点之间的差距（每换行一次 空一格左右双引号）
        for (int i = 0; i < allLines.Length; ++i)
        {
            if (i == 0)
            {
                allLines[i] = new Line(0, lines[i].Length + 1);
            }
            // 取最后一个vertex的 结束位置 一段文本分开处理，一行一起处理，这样保证所有line的连续性
            else if (i > 0 && i < allLines.Length - 1)
            {
                allLines[i] = new Line(allLines[i - 1].EndVertexIndex + 1, lines[i].Length + 1);
            }
            else
            {
                allLines[i] = new Line(allLines[i - 1].EndVertexIndex + 1, lines[i].Length);
            }
        }

        // 遍历所有line 单行文本的字数+1 *6
        foreach (Line line in allLines)
        {
            // Starting 6 vertices in leaves each line's first character in place; the bounds check
            // skips indexes past the stream, such as the extra character counted for the final
            // '\n'-less line of a one-line text.
            for (int i = line.StartVertexIndex + 6; i <= line.EndVertexIndex; ++i)
            {
                    if (i < 0 || i >= vertexList.Count)
                        continue;

                    var v = vertexList[i];

                    // Integer division gives the character's index within its line, so the k-th
                    // character moves k times _textSpacing; for example, vertex 25 on a line
                    // starting at 18 is character 1.
                    v.position += new Vector3(_textSpacing * ((i - line.StartVertexIndex) / 6), 0, 0);
                    vertexList[i] = v;

                    // Stream vertices 0, 1 and 2 of a character are quad vertices 0, 1 and 2, and
                    // stream vertex 4 is quad vertex 3, while stream vertices 3 and 5 repeat quad
                    // vertices 2 and 0. For example, i 28 maps to 28 / 6 * 4 + 4 - 1 = 19.
                    if (i % 6 <= 2)
                    {
                        vh.SetUIVertex(v, i / 6 * 4 + i % 6);
                    }

                    if (i % 6 == 4)
                    {
                        vh.SetUIVertex(v, i / 6 * 4 + i % 6 - 1);
                    }
            }
        }
    }
}

/// <summary>
/// Range of one text line in the 6-vertices-per-character stream, where the end index is start +
/// length * 6 - 1.
/// </summary>
public class Line
{
    private int _startVertexIndex; 
    private int _endVertexIndex;
    private int _vertexCount;

    public Line(int startVertexIndex, int length)
    {
        _startVertexIndex = startVertexIndex;
        _endVertexIndex = length * 6 - 1 + startVertexIndex;
        _vertexCount = length * 6;
    }

    public int StartVertexIndex
    {
        get
        {
            return _startVertexIndex;
        }
    }

    public int EndVertexIndex
    {
        get
        {
            return _endVertexIndex;
        }
    }

    public int VertexCount
    {
        get
        {
            return _vertexCount;
        }
    }
}
