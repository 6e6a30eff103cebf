using UnityEngine;

namespace FF.Debug
{
    /// <summary>
    ///     이 클래스는 지우지먼시오.
    ///     별도의 Editor 스크립트로 상속관계를 정의해서 쓰는 파일이 있는데
    ///     컴파일 옵션을 뺏다 넣었다 하면 컴파일러가 그 페어를 못 찾는다.
    ///     따라서 1번이라도 컴파일되었던 파일은 이 문제를 해결하기 위한
    ///     무조건 존재해야한다.
    ///     불필요하게 컴파일이 실행되면 나중에 지우고 코드변경한다음
    ///     주석 해제 후 다시 컴파일하고 이 클래스 다시 주석처리함.
    /// </summary>
    public class NeverExistClass : MonoBehaviour
    {
    }
}
