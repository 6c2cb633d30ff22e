using UnityEngine;

/// <summary>
/// Pin class.
/// 충돌체크/metal Effect 재생
/// </summary>
public class pin : MonoBehaviour {

    // metal Effect 재생시 사용
    private GameObject _metalEffect;
                
    /// <summary>
    /// GameObject.Find runs once here, so an object named "metal" must already be active when this
    /// starts; a later or renamed one is never picked up.
    /// </summary>
    void Start () {
    
        // metal사운드 재생을 위해 metalEffect GameObject를 찾음
        _metalEffect = GameObject.Find ("metal");
    }
        
    void Update () {
    
    }

    /// <summary>
    /// Collider와 충돌이 일어났을 경우 호출되는 이벤트
    /// 충돌이 일어나면 metalSound()를 호출하여 충돌음을 재생시킨다.
    /// </summary>
    private void OnCollisionEnter(Collision other) {

        // Plays on every collision entry, so several contacts in one frame each restart the shared
        // metalEffect.
        metalSound ();
             
        // 디버깅용로그 표시(충돌한 대상 콘솔로그 표시)
        print ("pin trigger => " + other.gameObject.name );
    }

    /// <summary>
    /// Metal effect를 재생시키는 메소드
    /// </summary>
    private void metalSound(){

        // metalEffect가 가지고 있는 play()를 호출하여 사운드를 재생한다. 
        _metalEffect.GetComponent<metalEffect> ().play ();
    }
}
