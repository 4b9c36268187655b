using UnityEngine;
using @global;

namespace utillity
{
    /// <summary>
    /// 충돌 체크를 빠르게 하기 위해 보조하는 객체
    /// </summary>
    public class Collider2D
    {
        #region 변수
        //vVertex[4]꼭지점 들
        private Vector2[] vVertex = new Vector2[4];

        //축벡터 2개
        private Vector2[] vAxis = new Vector2[2];

        //꼭지점과의 충돌체크용 상수
        Vector2 vOrigin = Vector2.zero;
        #endregion

        #region 프로퍼티
        //픽셀단위
        //min.x, min.y
        public Vector2 p_Min
        {
            get
            {
                // Vertex 0 is the min corner only while the transform neither rotates nor mirrors;
                // the same holds for p_Max.
                return vVertex[0];
            }
        }

        //픽셀단위
        //max.x, max.y
        public Vector2 p_Max
        {
            get
            {
                return vVertex[2];
            }
        }

        //픽셀단위
        //width, height
        public Vector2 p_Size
        {
            get
            {
                // Edge lengths, so width and height stay right under rotation.
                return new Vector2((vVertex[1] - vVertex[0]).magnitude,
                    (vVertex[3] - vVertex[0]).magnitude);
            }
        }
        //픽셀단위
        public Vector2 p_Center
        {
            get
            {
                // Midpoint of the diagonal, which is the box centre under rotation too.
                return (p_Min + p_Max) * 0.5f;
            }
        }

        //픽셀단위
        //왼쪽 아래
        public Vector2 leftBottom
        {
            get
            {
                return vVertex[0];
            }
        }

        //픽셀단위
        //왼쪽 위
        public Vector2 leftTop
        {
            get
            {
                return vVertex[3];
            }
        }

        //픽셀단위
        //오른쪽 위
        public Vector2 rightTop
        {
            get
            {
                return vVertex[2];
            }
        }

        //픽셀단위
        //오른쪽 아래
        public Vector2 rightBottom
        {
            get
            {
                return vVertex[1];
            }
        }

        //픽셀단위
        //중심
        public Vector2 center
        {
            get
            {
                return (vVertex[0] + vVertex[2]) * 0.5f;
            }
        }
        #endregion

        // 연결된 Transform과 로컬 상의 충돌 영역 값을 바탕으로 자식 객체들이 충돌하기 위한 값을 설정
        public void load(Transform _trans, Bounds _bounds)
        {
            loadVertex(_trans, _bounds);
        }

        // 오버로딩이 있으므로 따로 꼭지점 설정 메소드로 함수 역할을 분이
        private void loadVertex(Transform _trans, Bounds _bounds)
        {
            //꼭지점 4개
            //LeftBottom
            Vector3 LB = Vector3.zero;
            //RightBottom
            Vector3 RB = Vector3.zero;
            //RightTop
            Vector3 RT = Vector3.zero;
            //LeftTop
            Vector3 LT = Vector3.zero;

            // Corners are built in local space and each goes through TransformPoint, so the
            // rotation and scale of _trans reach all four.
            LB = _bounds.min;
            RT = _bounds.max;
            RB.x = RT.x;
            RB.y = LB.y;
            LT.x = LB.x;
            LT.y = RT.y;

            //정점 지정
            vVertex[0] = sFunction.toVector2(_trans.TransformPoint(LB)); //좌하
            // Order 0 LB, 1 RB, 2 RT, 3 LT runs counter-clockwise unless the transform mirrors;
            // the point test depends on it.
            vVertex[1] = sFunction.toVector2(_trans.TransformPoint(RB)); //우하
            vVertex[2] = sFunction.toVector2(_trans.TransformPoint(RT)); //우상
            vVertex[3] = sFunction.toVector2(_trans.TransformPoint(LT)); //좌상
            //축 지정
            vAxis[0] = vVertex[1] - vVertex[0]; //하
            // Both axes are edges leaving vertex 0.
            vAxis[1] = vVertex[3] - vVertex[0]; //우

            //축 정규화
            for (int i = 0; i < 2; i++)
            {
                // Dividing by the squared length, not the length, scales projections so the box
                // spans exactly 1 along each axis: edge (4,0) becomes (0.25,0), and a point 4
                // along it projects 1 past vertex 0. A zero-length edge stays a zero axis.
                float fRaize = vAxis[i].SqrMagnitude();
                //0으로 나누면 값이 이상하게 나옴으로 체크 해줘야함
                if (fRaize != 0f)
                {
                    vAxis[i].x /= fRaize;
                    vAxis[i].y /= fRaize;
                }
            }

            //꼭지점을 통한 충돌체크
            vOrigin[0] = Vector2.Dot(vVertex[0], vAxis[0]);
            // Each projection of vertex 0 is where the box starts, so the box covers vOrigin to
            // vOrigin + 1 on that axis.
            vOrigin[1] = Vector2.Dot(vVertex[0], vAxis[1]);
        }

        // 오버로딩 된 clone 메소드. 이전 영역 객체의 꼭지점 데이터를 바탕으로 정보를 갱신
        public void loadVertex(Vector3 _v0, Vector3 _v1, Vector3 _v2, Vector3 _v3)
        {
            //정점 지정
            vVertex[0] = (Vector2)_v0; //좌하
            // Arguments arrive as LB, LT, RT, RB and are reordered into the counter-clockwise
            // storage; the casts drop z.
            vVertex[1] = (Vector2)_v3; //우하
            vVertex[2] = (Vector2)_v2; //우상
            vVertex[3] = (Vector2)_v1; //좌상
            //축 지정
            vAxis[0] = vVertex[1] - vVertex[0]; //하
            vAxis[1] = vVertex[3] - vVertex[0]; //우

            //축 정규화
            for (int i = 0; i < 2; i++)
            {
                float fRaize = vAxis[i].SqrMagnitude();
                //0으로 나누면 값이 이상하게 나옴으로 체크 해줘야함
                if (fRaize != 0f)
                {
                    vAxis[i] /= fRaize;
                }
            }

            //꼭지점을 통한 충돌체크
            vOrigin[0] = Vector2.Dot(vVertex[0], vAxis[0]);
            vOrigin[1] = Vector2.Dot(vVertex[0], vAxis[1]);
        }

        // 해당 영역의 객체가 특정 좌표와 충돌하는지 테스트
        public bool isCollusion(Vector2 _Pt)
        {
            //시계방향으로 빼준다.
            if (((vVertex[0].x * vVertex[1].y) + (vVertex[1].x * _Pt.y) + (_Pt.x * vVertex[0].y)) - (vVertex[0].y * vVertex[1].x) - (vVertex[1].y * _Pt.x) - (_Pt.y * vVertex[0].x) <= 0)
                return false;

            // Each test is twice the signed area of edge start, edge end and point, positive only
            // while the point lies left of that edge.
            if (((vVertex[1].x * vVertex[2].y) + (vVertex[2].x * _Pt.y) + (_Pt.x * vVertex[1].y)) - (vVertex[1].y * vVertex[2].x) - (vVertex[2].y * _Pt.x) - (_Pt.y * vVertex[1].x) <= 0)
                return false;

            if (((vVertex[2].x * vVertex[3].y) + (vVertex[3].x * _Pt.y) + (_Pt.x * vVertex[2].y)) - (vVertex[2].y * vVertex[3].x) - (vVertex[3].y * _Pt.x) - (_Pt.y * vVertex[2].x) <= 0)
                return false;

            if (((vVertex[3].x * vVertex[0].y) + (vVertex[0].x * _Pt.y) + (_Pt.x * vVertex[3].y)) - (vVertex[3].y * vVertex[0].x) - (vVertex[0].y * _Pt.x) - (_Pt.y * vVertex[3].x) <= 0)
                return false;

            // Reached only when the point is left of all four edges; points on an edge, or any
            // point with clockwise vertices, return false.
            return true;
        }

        // 주어진 객체와 영역 충돌 테스트
        public bool isCollusion(Collider2D _Collider)
        {
            //Hart와 비교하기
            for (int i = 0; i < 2; i++)
            {
                //행렬 곱셈
                //Atk의 모든 충돌박스가 Hart의 모든충돌박스랑 충돌 하는지 체크 fMin가 fMax보다 크다면 충돌하지 않는다.
                double fMin = Vector2.Dot(_Collider.vVertex[0], vAxis[i]);
                // The other box's corners are projected onto this box's scaled axis, where this
                // box covers vOrigin to vOrigin + 1.
                double fMax = fMin;

                //정점 4개
                for (int j = 1; j < 4; j++)
                {
                    //행렬 곱셈
                    double fDist = Vector2.Dot(_Collider.vVertex[j], vAxis[i]);
                    if (fDist < fMin)
                        fMin = fDist;
                    else if (fDist > fMax)
                        fMax = fDist;
                }

                //현재 축에 투상된 Atk의 범위와 Hart 0~1 범위
                if (fMin > 1f + vOrigin[i] || fMax < vOrigin[i])
                    return false; //!
            }
            // No gap on this box's two axes; the other box's axes are tested only by the static
            // overload.
            return true;
        }

        // 두 객체가 서로 충돌하는지 테스트
        public static bool isCollusion(Collider2D _Collider1, Collider2D _Collider2)
        {
            // Both directions are needed because boxes rotated against each other can be separated
            // only along the other box's edges.
            return _Collider1.isCollusion(_Collider2) && _Collider2.isCollusion(_Collider1);
        }
    }
}
