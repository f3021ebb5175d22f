/*
 * Moves one enemy each frame in one of sixteen patterns picked by moveType: side-to-side,
 * up-and-down, straight lines, angled drifts, chasing or fleeing a target, and timed teleports.
 * Start calls SetMoveData, which draws random bounds, a direction, an angle or a timer from the
 * enemy's current position. Update reads those values every frame to move the enemy, then clamps
 * its x to GlobalParam.areaSize. Collisions with layer 12 reverse the direction or switch moveType
 * and rerun SetMoveData, so the fields are reset to match the new pattern. Trigger hits either
 * apply shot effects or, on layer 13, start a drop death that shrinks and removes the enemy and
 * lowers GlobalParam.enemyAliveNum.
 */
using UnityEngine;

public class EnemyControoler : MonoBehaviour
{
    /// <summary>
    /// Chooses both the setup branch in SetMoveData and the per-frame branch in Update; values 0 to
    /// 15 are handled, and collision code can rewrite it at runtime.
    /// </summary>
    public int moveType;
    /// <summary>
    /// Signed step multiplier shared by every pattern, applied to x in some types and to y in
    /// others; setting it to 1.5 instead of 1 makes that direction 1.5 times faster.
    /// </summary>
    private float moveXSide = 1.0f;

    /// <summary>
    /// Y軸移動用
    /// </summary>
    private float moveYSide = -1.0f;
    /// <summary>
    /// World units per second; each movement branch multiplies it by Time.deltaTime so speed does
    /// not depend on frame rate.
    /// </summary>
    public float moveSpeed;
    /// <summary>
    /// Bounce bounds for the horizontal patterns; SetMoveData overwrites them for types 0, 12 and
    /// 15, and the other types use whatever value the field already holds.
    /// </summary>
    public float changePosMinX;
    public float changePosMaxX;
    private float changePosMinY;
    private float changePosMaxY;
    /// <summary>
    /// Per-axis speed used only while the drop death is playing.
    /// </summary>
    public Vector2 speed = new Vector2(1, 1);
    /// <summary>
    /// Object that the chasing and fleeing types (5, 7, 8, 10, 11, 15) measure against; it is read
    /// from the CharacterControoler's gameControoler when the type is set up.
    /// </summary>
    private GameObject Target;
    /// <summary>
    /// Seconds to wait before the next teleport or action, compared against WarpAddCount, which
    /// adds up frame time.
    /// </summary>
    private float WarpCount;
    private float WarpAddCount;
    public bool bossFlg;
    Transform _transForm;
    /// <summary>
    /// Set for 0.2 seconds after some bounces so that several collision callbacks in a row do not
    /// flip the direction back and forth; Unrock clears it.
    /// </summary>
    bool rockFlg;
    public bool dontBossBreakFlg;

    /// <summary>
    /// Holds degrees for types 4 and 6, which pass it to Quaternion.AngleAxis, but radians for type
    /// 5 and the drop death, which fill it from Mathf.Atan2 and feed it to Cos and Sin.
    /// </summary>
    float rad;
    Vector2 Position;

    /// <summary>
    /// Once true, Update only runs the drop animation and OnTriggerEnter will not start a second
    /// drop, so enemyAliveNum is lowered only once per drop.
    /// </summary>
    private bool dropFlg;



    /// <summary>
    /// Setup runs once here; later changes of type call SetMoveData again, so bounds are redrawn
    /// around wherever the enemy is at that moment.
    /// </summary>
    void Start()
    {
        SetMoveData();
    }

    //*************各処理*****************************

    private void SetMoveData()
    {

        //ウェーブ配置モード
        _transForm = GetComponent<Transform>();
        //現在の位置により最大到達位置、最小位置の決定
        switch (moveType)
        {
            //左右移動
            case 0:
                // Random.Range with floats can return either end, so the bound can land right on
                // the area edge. For example, with areaSize of [-1.5, 1.5] and x at 0, max is
                // drawn from [0.3, 1.5], and a result of 1.5 is pulled in to 1.45 below.
                changePosMaxX = Random.Range((_transForm.position.x + 0.3f), GlobalParam.areaSize[1]);
                changePosMinX = Random.Range(GlobalParam.areaSize[0], (_transForm.position.x - 0.3f));

                if (changePosMaxX >= GlobalParam.areaSize[1])
                {
                    changePosMaxX -= 0.05f;
                }

                if (changePosMinX <= GlobalParam.areaSize[0])
                {
                    changePosMinX += 0.05f;
                }

                // Random.Range(0, 2) with ints returns 0 or 1, giving a coin flip for the starting
                // direction.
                if (Random.Range(0, 2) == 0)
                {
                    moveXSide = -1;
                }
                break;
            //上下移動
            case 1:
                // The vertical bounds sit 0.5 to 5 units above and below the current y.
                changePosMaxY = Random.Range((_transForm.position.y + 0.5f), (_transForm.position.y + 5));
                changePosMinY = Random.Range((_transForm.position.y - 5), (_transForm.position.y - 0.5f));

                if (Random.Range(0, 2) == 0)
                {
                    moveXSide = -1;
                }
                break;
            //下移動
            case 2:
                moveXSide = -1;
                break;
            //上移動
            case 3:
                moveXSide = 1;
                break;
            //S字移動
            case 4:
                // Integer range, so the tilt is a whole number of degrees from -30 to 29; it stays
                // fixed while moveXSide = -1 moves the enemy along the tilted down direction.
                rad = Random.Range(-30, 30);
                moveXSide = -1;
                break;
            //プレイヤー狙い移動
            case 5:
                // Aims once at setup: the angle to the target is frozen here, and Update then
                // travels in a straight line along it without turning.
                Target = GetComponent<CharacterControoler>().gameControoler.torejyarMoveTarget;
                //角度を変換
                rad = Mathf.Atan2(Target.transform.position.y - this.transform.position.y,
                    Target.transform.position.x - this.transform.position.x);
                break;

            case 6:
                //横波移動
                rad = Random.Range(0, 45);
                if (Random.Range(0, 2) == 0)
                {
                    rad = Random.Range(-45, 0);
                }

                break;
            //プレイヤー狙い移動(射程追尾)
            case 7:
                Target = GetComponent<CharacterControoler>().gameControoler.torejyarMoveTarget;
                break;
            //射程距離内でプレイヤー狙い移動(ストーカー)
            case 8:
                Target = GetComponent<CharacterControoler>().gameControoler.torejyarMoveTarget;
                break;

            case 9:
                //一定の不確定間隔で配置が変わる移動
                this.WarpCount = Random.Range(2, 5);
                break;
            //プレイヤー狙い移動（逃げ追尾）
            case 10:
                Target = GetComponent<CharacterControoler>().gameControoler.torejyarMoveTarget;
                break;
            case 11:
                Target = GetComponent<CharacterControoler>().gameControoler.torejyarMoveTarget;
                // Types 11 holds still for 2 or 3 seconds, then starts the flee/patrol logic.
                WarpCount = Random.Range(2, 4);
                break;
            //一定の横移動
            case 12:
                changePosMaxX = Random.Range((_transForm.position.x + 0.5f), GlobalParam.areaSize[1]);
                changePosMinX = Random.Range(GlobalParam.areaSize[0], (_transForm.position.x - 0.5f));

                if (changePosMaxX >= GlobalParam.areaSize[1])
                {
                    // Unlike type 0, a bound that reaches the area edge is replaced by a fixed
                    // ±1.45 rather than nudged inward.
                    changePosMaxX = 1.45f;
                }

                if (changePosMinX <= GlobalParam.areaSize[0])
                {
                    changePosMinX = -1.45f;
                }

                if (Random.Range(0, 2) == 0)
                {
                    moveXSide = -1;
                }
                break;
            //一定の縦移動
            case 13:
                // Moves the enemy to a random x in [-0.5, 0.5] first, so the y bounds below are
                // drawn around its new position.
                _transForm.position = new Vector3(Random.Range(-0.5f, 0.5f), transform.position.y, transform.position.z);
                changePosMaxY = Random.Range((_transForm.position.y + 1), (_transForm.position.y + 2));
                changePosMinY = Random.Range((_transForm.position.y - 2), (_transForm.position.y - 1));
                if (Random.Range(0, 2) == 0)
                {
                    moveXSide = -1;
                }
                break;
            case 14:
                //位置が変わる移動
                this.WarpCount = Random.Range(2, 5);
                break;
            case 15:
                // These bounds are not pulled back from the area edge, unlike types 0 and 12.
                changePosMaxX = Random.Range((_transForm.position.x + 0.3f), GlobalParam.areaSize[1]);
                changePosMinX = Random.Range(GlobalParam.areaSize[0], (_transForm.position.x - 0.3f));
                if (Random.Range(0, 2) == 0)
                {
                    moveXSide = -1;
                }
                Target = GetComponent<CharacterControoler>().gameControoler.torejyarMoveTarget;
                break;

        }
    }




    // Update is called once per frame
    void Update()
    {
        // Zeroes the physics velocity every frame so collision pushes do not add up; all motion
        // below is set directly on the transform.
        this.GetComponent<Rigidbody>().velocity = Vector3.zero;                //敵の動き　

        if (dropFlg)
        {
            //ドロップ死
            Position = (Vector2)transform.position;
            // Travels along rad, the angle toward the object that started the drop, scaled by
            // speed per axis.
            Position.x += speed.x * Mathf.Cos(rad) * Time.deltaTime;         //xは徐々に移動
            Position.y += speed.y * Mathf.Sin(rad) * Time.deltaTime;          //yは徐々に移動

            transform.position = Position;
            // Shrinks x and y scale by 0.1 per frame and sets z scale to 0.1; the object is
            // removed 0.2 seconds after the drop starts.
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x - 0.1f, gameObject.transform.localScale.y - 0.1f, 0.1f);

        }
        else
        {
            // Non-boss enemies are killed through CharacterControoler.DeadDo once a boss battle is
            // on, unless dontBossBreakFlg exempts them; on game clear every enemy is killed this
            // way.
            if (GlobalParam.nowStep == GlobalParam.STEP.GAMECLEAR ||
                (GlobalParam.bossBattleFlg && !bossFlg && !dontBossBreakFlg))
            {
                //ボス戦でボスじゃなくなったら
                GetComponent<CharacterControoler>().DeadDo();
            }
            else if (_transForm.position.y <= (GlobalParam.minY - 3f))
            {
                //下に落ちたら
                if (GetComponent<CharacterControoler>().bossFlg)
                {
                    //ボスならHPゼロ
                    GetComponent<CharacterControoler>().DeadDo();
                }
                else
                {
                    //表示エリアが見える場所は負いならカメラに入らないから消滅させる
                    Destroy(gameObject);
                    // The count is lowered here by hand because Destroy skips the DeadDo path.
                    GlobalParam.enemyAliveNum--;
                }
            }
            else
            {
                switch (moveType)
                {
                    //左右移動
                    case 0:
                        // Turns around only once the enemy is past a bound, so it can overshoot by
                        // one frame's step before reversing.
                        if (changePosMinX > _transForm.position.x)
                        {
                            moveXSide = 1;
                        }
                        else if (changePosMaxX < _transForm.position.x)
                        {
                            moveXSide = -1;
                        }
                        this.transform.Translate(new Vector3((moveSpeed * moveXSide * Time.deltaTime), 0, 0));
                        break;
                    //上下移動
                    case 1:
                        if (changePosMinY > _transForm.position.y)
                        {
                            // Upward speed is 1.5 times the downward speed.
                            moveXSide = 1.5f;
                        }
                        else if (changePosMaxY < _transForm.position.y)
                        {
                            moveXSide = -1;
                        }
                        this.transform.Translate(new Vector3(0, (moveSpeed * moveXSide * Time.deltaTime), 0));
                        break;
                    case 2:
                        // SetMoveData set moveXSide to -1 for this type, so the enemy moves down;
                        // a collision can flip it.
                        this.transform.Translate(new Vector3(0, (moveSpeed * moveXSide * Time.deltaTime), 0));
                        break;
                    //上移動
                    case 3:
                        this.transform.Translate(new Vector3(0, (moveSpeed * moveXSide * Time.deltaTime), 0));
                        break;
                    //S字移動
                    case 4:

                        // Rotates the up vector by rad degrees clockwise around the z axis. For
                        // example, rad = 20 with moveXSide = -1 moves the enemy down and 20
                        // degrees off vertical each frame.
                        Vector3 pos4 = Quaternion.AngleAxis(rad, -Vector3.forward) * Vector3.up * moveXSide * moveSpeed * Time.deltaTime + _transForm.position;
                        _transForm.position = pos4;
                        break;
                    //プレイヤー狙い移動
                    case 5:
                        Position = (Vector2)transform.position;
                        // rad is in radians here; for example, a target straight to the right
                        // gives rad = 0, so only x changes.
                        Position.x += moveSpeed * Time.deltaTime * Mathf.Cos(rad);         //xは徐々に移動
                        Position.y += moveSpeed * Time.deltaTime * Mathf.Sin(rad);          //yは徐々に移動
                        transform.position = Position;
                        break;
                    //X方向に横波移動
                    case 6:
                        // Moves along a tilted vertical line; moveYSide flips at GlobalParam.minY
                        // and maxY, and each flip draws a new tilt.
                        Vector3 pos6 = Quaternion.AngleAxis(rad, -Vector3.forward) * Vector3.up * moveYSide * moveSpeed * Time.deltaTime + _transForm.position;
                        _transForm.position = pos6;
                        if (GlobalParam.minY > _transForm.position.y)
                        {
                            moveYSide = 1.5f;
                            if (Random.Range(0, 2) == 0)
                            {
                                rad = Random.Range(-45, 0);
                            }
                            else
                            {
                                rad = Random.Range(45, 0);
                            }
                        }
                        else if (GlobalParam.maxY <= _transForm.position.y)
                        {
                            moveYSide = -1;
                            if (Random.Range(0, 2) == 0)
                            {
                                rad = Random.Range(-45, 0);
                            }
                            else
                            {
                                rad = Random.Range(45, 0);
                            }
                        }

                        break;
                    case 7:
                        //射程距離を無限にしてプレイヤー狙い
                        if (Target != null)
                        {
                            // Follows the target's current position every frame, moving no more
                            // than moveSpeed * deltaTime per frame so it never overshoots.
                            transform.position =
                                Vector3.MoveTowards(this._transForm.position, Target.transform.position, moveSpeed * Time.deltaTime);
                        }
                        break;
                    //射程距離に入って、ターゲットプレイヤー狙い
                    case 8:
                        if (Target != null)
                        {
                            transform.position =
                                Vector3.MoveTowards(this._transForm.position, Target.transform.position, moveSpeed * Time.deltaTime);
                            // Distance is measured after this frame's step; once it drops under 1
                            // unit, the type becomes 5, which locks the current direction and goes
                            // straight from there on.
                            float dis = Vector3.Distance(this._transForm.position, Target.transform.position);
                            if (dis < 1.0f)
                            {
                                moveType = 5;
                                SetMoveData();
                            }
                        }
                        break;
                    //位置がランダムで変わる移動
                    case 9:
                        this.WarpAddCount += Time.deltaTime;
                        // Teleports once the summed time passes WarpCount, then restarts the timer
                        // with a wait of 4 or 5 seconds.
                        if (WarpAddCount > WarpCount)
                        {
                            WarpCount = Random.Range(4, 6);
                            float xX = Random.Range(GlobalParam.areaSize[0], GlobalParam.areaSize[1]);
                            float yY = Random.Range(GlobalParam.minY, GlobalParam.maxY);
                            transform.position = new Vector3(xX, yY, 0);

                            WarpAddCount = 0;
                            // Spawns the teleport effect at the new position and destroys it after
                            // 2 seconds.
                            GameObject effectObj = GetComponent<CharacterControoler>().gameControoler.battleView.effect[2];
                            GameObject exploImage = Instantiate(effectObj,
                                                    transform.position,
                                                    effectObj.transform.rotation);
                            Destroy(exploImage, 2.0f);
                        }
                        break;
                    //プレイヤー狙い移動(逃げ追尾)
                    case 10:
                        if (Target != null)
                        {
                            // Within 3 units the enemy flees; farther out it patrols between
                            // changePosMinX and changePosMaxX.
                            float dis = Vector3.Distance(this._transForm.position, Target.transform.position);
                            if (dis < 3.0f)
                            {
                                // At an area edge it steps back inward along x instead of fleeing,
                                // because fleeing would push it past the edge, where the clamp at
                                // the end of Update would pin it.
                                if (GlobalParam.areaSize[1] <= this._transForm.position.x)
                                {
                                    moveXSide = -1;
                                    this.transform.Translate(new Vector3((moveSpeed * moveXSide * Time.deltaTime), 0, 0));
                                }
                                else if (GlobalParam.areaSize[0] >= this._transForm.position.x)
                                {
                                    moveXSide = 1;
                                    this.transform.Translate(new Vector3((moveSpeed * moveXSide * Time.deltaTime), 0, 0));
                                }
                                else
                                {
                                    // A negative maxDistanceDelta makes MoveTowards step directly
                                    // away from the target.
                                    transform.position =
                                    Vector3.MoveTowards(this._transForm.position, Target.transform.position, moveSpeed * Time.deltaTime * -1);

                                }
                            }
                            else
                            {
                                // Reversing when outside either bound can flip again on the next
                                // frame if one step does not bring it back inside.
                                if (changePosMinX > _transForm.position.x || changePosMaxX < this._transForm.position.x)
                                {
                                    moveXSide *= -1;
                                }
                                this.transform.Translate(new Vector3((moveSpeed * moveXSide * Time.deltaTime), 0, 0));
                            }
                        }
                        break;
                    case 11:
                        this.WarpAddCount += Time.deltaTime;
                        // WarpAddCount is never reset in this type, so once the first wait has
                        // passed this branch runs every frame.
                        if (WarpAddCount > WarpCount)
                        {
                            if (Target != null)
                            {
                                float dis = Vector3.Distance(this._transForm.position, Target.transform.position);
                                // Same flee/patrol logic as type 10, but it flees within 4 units
                                // instead of 3.
                                if (dis < 4.0f)
                                {
                                    if (GlobalParam.areaSize[1] <= this._transForm.position.x)
                                    {
                                        moveXSide = -1;
                                        this.transform.Translate(new Vector3((moveSpeed * moveXSide * Time.deltaTime), 0, 0));
                                    }
                                    else if (GlobalParam.areaSize[0] >= this._transForm.position.x)
                                    {
                                        moveXSide = 1;
                                        this.transform.Translate(new Vector3((moveSpeed * moveXSide * Time.deltaTime), 0, 0));
                                    }
                                    else
                                    {
                                        transform.position =
                                        Vector3.MoveTowards(this._transForm.position, Target.transform.position, moveSpeed * Time.deltaTime * -1);

                                    }
                                }
                                else
                                {
                                    if (changePosMinX > _transForm.position.x || changePosMaxX < this._transForm.position.x)
                                    {
                                        moveXSide *= -1;
                                    }
                                    this.transform.Translate(new Vector3((moveSpeed * moveXSide * Time.deltaTime), 0, 0));
                                }
                            }
                        }
                        break;
                    case 12:
                        // Same bounce as type 0, using the bounds drawn for type 12.
                        if (changePosMinX > _transForm.position.x)
                        {
                            moveXSide = 1;
                        }
                        else if (changePosMaxX < _transForm.position.x)
                        {
                            moveXSide = -1;
                        }
                        this.transform.Translate(new Vector3((moveSpeed * moveXSide * Time.deltaTime), 0, 0));
                        break;

                    //一定の縦移動
                    case 13:
                        // Flips on either bound, so it can flip again while still outside a bound;
                        // the same edge case as type 10's patrol.
                        if (changePosMinY > _transForm.position.y || changePosMaxY < _transForm.position.y)
                        {
                            moveXSide *= -1;
                        }
                        this.transform.Translate(new Vector3(0, (moveSpeed * moveXSide * Time.deltaTime), 0));
                        break;
                    case 14:
                        this.WarpAddCount += Time.deltaTime;
                        if (WarpAddCount > WarpCount)
                        {
                            WarpCount = Random.Range(4, 6);
                            // Keeps the destination 0.3 inside each side, at least 0.5 above minY
                            // and at least 1 below maxY, unlike type 9, which can land anywhere in
                            // the area.
                            float xX = Random.Range(GlobalParam.areaSize[0] + 0.3f, GlobalParam.areaSize[1] - 0.3f);
                            float yY = Random.Range(GlobalParam.minY + 0.5f, GlobalParam.maxY - 1);
                            transform.position =
                                new Vector3(xX, yY, 0);
                            WarpAddCount = 0;
                            GameObject effectObj = GetComponent<CharacterControoler>().gameControoler.battleView.effect[2];
                            GameObject exploImage = Instantiate(effectObj,
                                                    transform.position,
                                                    effectObj.transform.rotation);
                            Destroy(exploImage, 2.0f);
                        }
                        break;
                    case 15:
                        if (Target != null)
                        {
                            float dis = Vector3.Distance(this._transForm.position, Target.transform.position);
                            if (dis < 3.0f)
                            {
                                if (GlobalParam.areaSize[1] <= this._transForm.position.x)
                                {
                                    moveXSide = -1;
                                    this.transform.Translate(new Vector3((moveSpeed * moveXSide * Time.deltaTime), 0, 0));
                                }
                                else if (GlobalParam.areaSize[0] >= this._transForm.position.x)
                                {
                                    moveXSide = 1;
                                    this.transform.Translate(new Vector3((moveSpeed * moveXSide * Time.deltaTime), 0, 0));
                                }
                                else
                                {
                                    // Flees like type 10 but does not rise higher than maxY - 1.
                                    transform.position =
                                    Vector3.MoveTowards(this._transForm.position, Target.transform.position, moveSpeed * Time.deltaTime * -1);

                                    if (transform.position.y > (GlobalParam.maxY - 1.0f))
                                    {
                                        transform.position = new Vector3(_transForm.position.x, (GlobalParam.maxY - 1.0f), _transForm.position.z);
                                    }

                                }
                            }
                            else
                            {
                                if (changePosMinX > _transForm.position.x || changePosMaxX < this._transForm.position.x)
                                {
                                    moveXSide *= -1;
                                }
                                this.transform.Translate(new Vector3((moveSpeed * moveXSide * Time.deltaTime), 0, 0));
                            }
                        }
                        break;

                }

                // Runs after every pattern and pins x to the area range; y is not clamped here.
                if (_transForm.position.x > GlobalParam.areaSize[1])
                {
                    _transForm.position = new Vector3(GlobalParam.areaSize[1], _transForm.position.y, _transForm.position.z);
                }
                else if (_transForm.position.x < GlobalParam.areaSize[0])
                {
                    _transForm.position = new Vector3(GlobalParam.areaSize[0], _transForm.position.y, _transForm.position.z);
                }
            }
        }

    }
    /// <summary>
    /// Only objects on layer 12 change movement; contacts with other layers are ignored here.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        //横からの侵入禁止
        if (other.gameObject.layer == 12)
        {
            switch (moveType)
            {
                case 0:
                    // Type 0 flips without setting rockFlg, so every contact reverses it.
                    if (!rockFlg)
                    {
                        moveXSide *= -1;
                    }
                    break;
                //縦のバウンド
                case 1:
                    if (!rockFlg)
                    {
                        moveXSide *= -1;
                        rockFlg = true;
                        // Invoke runs Unrock by name after 0.2 seconds, ending the lockout.
                        Invoke("Unrock", 0.2f);
                    }
                    break;
                //鳥
                case 2:
                    // Objects tagged "side" do not flip these types.
                    if (!rockFlg && other.gameObject.tag != "side")
                    {
                        moveXSide *= -1;
                        rockFlg = true;
                        Invoke("Unrock", 0.2f);
                    }
                    break;
                case 3:
                    if (!rockFlg && other.gameObject.tag != "side")
                    {
                        moveXSide *= -1;
                        rockFlg = true;
                        Invoke("Unrock", 0.2f);
                    }
                    break;
                //左右に蛇行、振れ幅変更あり
                case 4:
                    if (!rockFlg && other.gameObject.tag != "side")
                    {
                        moveXSide *= -1;
                        rockFlg = true;
                        Invoke("Unrock", 0.2f);
                    }
                    break;
                case 5:
                    // A straight-line enemy switches to type 3, which moves upward.
                    moveType = 3;
                    SetMoveData();
                    break;


                //縦の波移動
                case 6:
                    // Turns a rising enemy back down and a falling one up, then draws a new tilt
                    // on the same side of zero as the old one.
                    if (moveYSide > 0 || this.transform.position.y >= GlobalParam.maxY)
                    {
                        moveYSide = -1;
                    }
                    else
                    {
                        moveYSide = 1.5f;
                    }
                    if (rad <= 0)
                    {
                        rad = Random.Range(-45, 0);
                    }
                    else
                    {
                        rad = Random.Range(45, 0);
                    }
                    break;
                //一定間隔位置変更
                case 9:
                    // Setting the timer equal to the limit makes the strict test in Update pass on
                    // the next frame, so the enemy teleports right away.
                    WarpAddCount = WarpCount;
                    break;
                //プレイヤー狙い移動(逃げ)
                case 10:
                    if (other.gameObject.tag != "side")
                    {
                        moveXSide *= -1;
                        // Switches to the type 4 drift; SetMoveData then resets moveXSide to -1
                        // and draws a new tilt.
                        moveType = 4;
                        SetMoveData();
                    }
                    break;
                case 12:
                    if (changePosMinX < _transForm.position.x || changePosMaxX > this._transForm.position.x)
                    {
                        moveXSide *= -1;
                    }
                    break;

                //一定の縦移動
                case 13:
                    if (!rockFlg)
                    {
                        moveXSide *= -1;
                        rockFlg = true;
                        Invoke("Unrock", 0.2f);
                    }
                    break;

                case 14:
                    WarpAddCount = WarpCount;
                    break;
                case 15:
                    // Switches to plain side-to-side for 1 second, after which ChangeMove restores
                    // type 15 and redraws its bounds around the new position.
                    moveType = 0;
                    SetMoveData();
                    Invoke("ChangeMove", 1.0f);
                    break;

                default:
                    // Types 7, 8 and 11 fall back to side-to-side movement with freshly drawn
                    // bounds.
                    moveType = 0;
                    SetMoveData();
                    break;
            }
        }
    }

    private void ChangeMove()
    {
        // Called only through Invoke from the type 15 collision case.
        moveType = 15;
        SetMoveData();
    }
    void OnTriggerEnter(Collider other)
    {
        //弾が当たった時
        if (other.gameObject.GetComponent<ShotAttacks>() != null)
        {
            // Shots flagged hormingStanbyFlg are ignored completely: no effect and no
            // DestroyCheck.
            if (!other.gameObject.GetComponent<ShotAttacks>().hormingStanbyFlg)
            {
                //保留中ならスルー
                if (other.gameObject.GetComponent<ShotAttacks>().shotType == 2
                    && !other.gameObject.GetComponent<ShotAttacks>().wideType)
                {

                }
                else
                {
                    // Every shot except a type 2 shot without wideType applies its effect to this
                    // enemy; in both cases the shot's DestroyCheck runs afterward.
                    ShotMaster.ShotEffectDo(other.gameObject, other.gameObject.GetComponent<ShotAttacks>().koukaNum,
                        this.gameObject,other.gameObject.GetComponent<ShotAttacks>().effectType);
                }

                if (other.gameObject != null)
                {
                    other.gameObject.GetComponent<ShotAttacks>().DestroyCheck();
                }
            }
        }
        //落下で破壊
        else if (other.gameObject.layer == 13)
        {
            //最小位置以下に行ったら変更                       //画面外に出たら消す
            if (!dropFlg && EnemyData.EnemyDatas[GetComponent<CharacterControoler>().enemyID, 18] != 1)
            {
                DropDead(other.gameObject);
                // The delay leaves 0.2 seconds for Update to play the shrinking drop animation.
                Destroy(this.gameObject, 0.2f);
                GetComponent<CharacterControoler>().gameControoler.soundControoler.SoundPlay(13);
            }
        }
    }

    public void DropDead(GameObject other)
    {
        // Aims the drop motion from this enemy toward the object that was hit, in radians for the
        // Cos and Sin in Update.
        rad = Mathf.Atan2(other.transform.position.y - this.transform.position.y,
                    other.transform.position.x - this.transform.position.x);
        dropFlg = true;
        // The alive count is lowered when the drop starts, not when the object is later destroyed.
        GlobalParam.enemyAliveNum--;
    }


    void Unrock()
    {
        // Clears the bounce lockout that the collision cases set.
        rockFlg = false;
    }
}
